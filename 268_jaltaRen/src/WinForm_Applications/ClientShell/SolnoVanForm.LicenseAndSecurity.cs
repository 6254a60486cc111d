/*
 * Gates the shell's ribbon and command bars by security and license, and keeps its status
 * indicators current. CheckLicenseAndSecurity reads command-bar and toolbar XML nodes from
 * ClientUIConfigSettings and passes each through CheckSecurityDemand. It builds command bars and
 * fills the real-time strips through CreateRealTimeBars, then applies site-based security and
 * finally the license. The license step reads the mCanUseAuditor and mCanUseSoftphone flags set by
 * the security pass, so the security pass must run first. Other handlers update the alarm picture,
 * error-monitor link and tray icon, using BeginInvoke to queue UI work, and record ribbon click
 * handlers per event type so they can be unwired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForms.Controls;

using SolnoVan.Configuration;

using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForm_Applications.ClientShell {
    public partial class SolnoVanForm : Microsoft.ApplicationBlocks.UIProcess.WindowsFormRibbonView, jaltaRen.ApplicationBlockExtensions.UIProcess.IDynamicUI {
        /// <summary>
        /// Queues the mini-phone width update before the base resize runs; because BeginInvoke only
        /// posts the call, SetMiniPhoneViewWidth executes after this resize, including
        /// base.OnResize, has finished.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            InvokeMiniPhoneWidthSet();
            base.OnResize(e);
        }

        protected override CreateParams CreateParams {
            get {
                // CreateParams is read whenever the window handle is created, so the style change
                // below applies only to handles created while the app-bar docking is active.
                CreateParams cp = base.CreateParams;

                //If we're an APP BAR, modify the CreateParams style to remove the caption
                //so we can use a lot of vertical real estate.
                if (screenDockFormEx1 != null && screenDockFormEx1.AppBarDock != jaltaRen.WinForms.Controls.ExtenderProviders.AppBarDockStyle.None)
                    cp.Style &= ~(0x00800000);

                // The same CreateParams instance is returned with at most one style bit cleared;
                // every other flag from the base class is kept.
                return cp;
            }
        }

        #region Event Handlers


        private void OnExtensionNowToolStripButtonClicked(object sender, EventArgs e) {
            // The ShellTask object serves only to group the name and parameters; the controller
            // receives just its TaskName and Parameters, so any other task settings are not passed
            // on.
            var extensionNowTask = new ShellTask("ExtensionNowTask") {
                Parameters = new StringDictionary { { "Devices", "Extensions" }, { "ShowGroups", "true" }, { "ShowGroupMembers", "true" }, { "SingleSelect", "false" }, { "VoiceOnlyDevices", "true" }, { "ShowSelectCardDesign", "true" } }
            };
            // The parameters ask for extensions and groups with their members, allow multiple
            // selection, limit the list to voice-only devices and show the card-design selector.
            ShellController.StartTaskByTaskName(extensionNowTask.TaskName, extensionNowTask.Parameters);
        }

        #endregion

        #region private methods
        private void LocalizeSyncfusionRibbonControlStrings() {
            // Pushes localized resource strings into the Syncfusion ribbon's menu button,
            // quick-access menu captions and tooltips so they follow the application's culture.
            ribbonControlAdv1.MenuButtonText = Properties.Resources.ribbonControlAdv1MenuButtonText;
            ribbonControlAdv1.SystemText.QuickAccessCustomizeCaptionText = Properties.Resources.ClientShellFormQuickAccessMenuCaption;
            ribbonControlAdv1.SystemText.QuickAccessPlaceBelowText = Properties.Resources.ClientShellFormQuickAccessPlaceBelowText;
            ribbonControlAdv1.SystemText.QuickAccessPlaceAboveText = Properties.Resources.ClientShellFormQuickAccessPlaceAboveText;
            ribbonControlAdv1.SystemText.QuickAccessMinimizeRibbon = Properties.Resources.ClientShellFormQuickAccessMinimizeRibbon;
            // The minimize tooltip reuses the quick-access "minimize ribbon" string instead of
            // having its own resource.
            ribbonControlAdv1.MinimizeToolTip = Properties.Resources.ClientShellFormQuickAccessMinimizeRibbon;
            ribbonControlAdv1.MaximizeToolTip = Properties.Resources.ClientShellFormQuickAccessMaximizeRibbon;
            HelpButtonToolTip = Properties.Resources.HelpButtonToolTip;
        }

        private void CheckLicenseAndSecurity() {
            // Both loops below share this settings instance, so all command-bar, toolbar and item
            // nodes come from the same loaded configuration.
            ClientUIConfigSettings settings = ClientUIConfigSettings.GetInstance();
            XmlNodeList commandbarsList = settings.LoadCommandBars();
            foreach (XmlNode node in commandbarsList) {
                bool runAtStartup = false;
                // A missing RunAtStartup attribute counts as false, but a value present and not
                // parseable as a bool makes bool.Parse throw and stops the whole check.
                if (node.Attributes["RunAtStartup"] != null) {
                    runAtStartup = bool.Parse(node.Attributes["RunAtStartup"].Value);
                }
                bool result = settings.CheckSecurityDemand(node);
                string barName = node.Attributes["name"].Value;

                // A bar is created if the user passes its security demand, if it is flagged
                // RunAtStartup, or if its name contains "Legend"; the last two create it even when
                // the demand fails.
                if (result || runAtStartup || barName.Contains("Legend")) {
#pragma warning disable CS0618 // Type or member is obsolete
                    var loadedCommandBar = new CommandBar() { Name = barName };
#pragma warning restore CS0618 // Type or member is obsolete

                    // Only the "Soft Phone" bar and bars whose name contains "Legend" are
                    // configured from XML; any other bar that qualifies is added to the startup
                    // list with only its Name set.
                    if (barName == "Soft Phone" || barName.Contains("Legend")) {
                        //If commandbar is the legend or soft phone the proper code
                        string resourceKey = node.Attributes["text"].Value;
                        string resValue = settings.GetStringResource(resourceKey);
                        // The text, MaxLength, MinHeight, HideDropDownButton, OccupyFullRow and
                        // rowIndex attributes are required here; a missing one makes its Value
                        // access throw. Using MaxLength for both bounds fixes the bar's length, so
                        // a value of 300 gives MinLength = MaxLength = 300.
                        int maxLength = Int32.Parse(node.Attributes["MaxLength"].Value);
                        loadedCommandBar.MaxLength = maxLength;
                        loadedCommandBar.MinLength = maxLength;
                        loadedCommandBar.MinHeight = Int32.Parse(node.Attributes["MinHeight"].Value);
                        loadedCommandBar.Text = resValue;
                        loadedCommandBar.HideDropDownButton = Boolean.Parse(node.Attributes["HideDropDownButton"].Value);
                        loadedCommandBar.OccupyFullRow = Boolean.Parse(node.Attributes["OccupyFullRow"].Value);
                        loadedCommandBar.BackColor = Syncfusion.Windows.Forms.Office2003Colors.DockBarColorLight;

                        // Tag is set to true on these configured bars only, which marks them apart
                        // from the plain bars that receive only a Name.
                        loadedCommandBar.Tag = true;
                        // Both handlers force the floating host window to a fixed size whenever
                        // the bar is moved or resized while floating.
                        loadedCommandBar.Move += LCommandBarOnMove;
                        loadedCommandBar.Resize += LCommandBarOnResize;

                        if (node.Attributes["AllowedDockBorders"] != null) {
                            string allowedBorders = node.Attributes["AllowedDockBorders"].Value;
                            // An empty AllowedDockBorders value leaves the bar's default borders;
                            // any other value must match a CommandBarDockBorder name, or
                            // Enum.Parse throws.
                            if (allowedBorders != String.Empty) {
                                loadedCommandBar.AllowedDockBorders = (CommandBarDockBorder)Enum.Parse(typeof(CommandBarDockBorder), allowedBorders);
                            }
                        }

                        loadedCommandBar.RowIndex = Int32.Parse(node.Attributes["rowIndex"].Value);
                        loadedCommandBar.ShowDockModeText = false;
                        // The bar is registered as detached with the bar manager and then hidden,
                        // so it exists but does not appear until something later makes it visible.
                        ClientFormBarManager.DetachedCommandBars.Add(loadedCommandBar);
                        loadedCommandBar.Visible = false;
                        loadedCommandBar.MinHeight = Int32.Parse(node.Attributes["MinHeight"].Value);
                        loadedCommandBar.HideCloseButton = true;
                    }
                    // Every bar that passed the condition above ends up in this list, whether or
                    // not it was configured from XML.
                    mCommandbarsToRunAtStartup.Add(loadedCommandBar);
                }

                #region Ribbon Tabs

                // A failed demand hides the tab and also clears the flag; ToggleMCDVoiceWidgets
                // and the license block read these flags, so a license cannot make the tab visible
                // again.
                if (result == false) {
                    if (barName == "Auditor Controls") {
                        auditorToolStripTabItem.Visible = mCanUseAuditor = false;
                    }
                    else if (barName == "Soft Phone") {
                        softPhoneToolStripTabItem.Visible = mCanUseSoftphone = false;
                    }
                }
                #endregion
            }

            XmlNodeList toolbarsList = settings.LoadToolBars();
            // Unrestricted monitor access bypasses only the toolbar-level demand;
            // CreateRealTimeBars and CheckManagementBar still check each item node individually.
            bool unrestrictedMonitorAccess = ShellController.CheckUnrestrictedMonitorAccess();
            foreach (XmlNode node in toolbarsList) {
                bool toolBarResult = false;
                string barName = node.Attributes["name"].Value;

                // When the toolbar demand fails, its item list is never loaded and toolBarResult
                // stays false, which hides the matching tab below.
                if (unrestrictedMonitorAccess || settings.CheckSecurityDemand(node)) {
                    XmlNodeList toolBarItemsList = settings.LoadToolBarItems(barName);
                    bool itemsAdded = false;

                    //Add items to the different tabs depending on the name of the tab
                    if (barName == "Real time") {
                        itemsAdded = CreateRealTimeBars(toolBarItemsList);
                    }
                    else if (barName == "Administration") {
                        itemsAdded = CheckManagementBar(toolBarItemsList);
                    }
                    // For toolbar names other than "Real time" and "Administration", itemsAdded
                    // stays false, yet nothing is hidden because the block below only handles
                    // those two names.
                    toolBarResult = itemsAdded;
                }

                #region Ribbon Tabs
                // A tab is hidden either when the toolbar demand fails or when it passes but none
                // of its items qualify; for example, an Administration bar whose items all fail
                // the demand is hidden.
                if (toolBarResult == false) {
                    if (barName == "Real time") {
                        realTimeToolStripTabItem.Visible = false;
                    }
                    else if (barName == "Administration") {
                        managementToolStripEx.Visible = false;
                    }
                }
                #endregion
            }

            // Site-based security runs after the toolbar pass and can only hide tabs, so it can
            // narrow but never widen what the security pass allowed.
            ConfigureSiteBasedSecurityControls();


            //Check the license info and make tabs visible/invisible based on the license
            var license = jaltaRen.Configuration.BusinessObjects.Licensing.LicenseTracker.Get().GetLicenseInformation();
            // With no license information, the tab visibility set by the security checks above
            // stays as it is.
            if (license != null) {
                // Soft phone needs both the license and the earlier security result; endpoints
                // visibility is taken straight from the SIP license and overwrites any earlier
                // state.
                softPhoneToolStripTabItem.Visible = license.IsLicensedForElderixCC && mCanUseSoftphone;
                endpointsToolStripEx.Visible = license.IsLicensedForSIPCC;
                ToggleMCDVoiceWidgets(license);
            }
        }

        /// <summary>
        /// Hides certain functionality if site based security is on.
        /// </summary>
        private void ConfigureSiteBasedSecurityControls() {
            // When site-based security is off, this method changes nothing. When it is on, exactly
            // one of the management tab or the real-time tab is hidden, depending on whether the
            // user is an enterprise user.
            if (WinForm_Applications.ClientShell.Configuration.App.Configuration.GetEnterprise().UseSiteBasedSecurity) {
                //If the user is not on the enterprise, we hide the management tab.
                if (!WinForm_Applications.ClientShell.Configuration.App.IsEnterpriseUser()) {
                    managementToolStripEx.Visible = false;
                }
                else { //site based security turned on but the user is on the enterprise
                    //Hide the monitoring tab.
#pragma warning disable CS0618 // Type or member is obsolete
                    realTimeToolStripTabItem.Visible = false;
#pragma warning restore CS0618 // Type or member is obsolete
                }
            }
        }

        /// <summary>
        /// Adjusts the voice widgets after the real-time strips have been filled: without the
        /// ElderixCC license, the two extension buttons that CreateRealTimeBars may have added are
        /// taken out of their panels again.
        /// </summary>
        private void ToggleMCDVoiceWidgets(LicenseInformation license) {
            if (!license.IsLicensedForElderixCC) {
                // The Contains checks make removal a no-op when the security pass never added the
                // button.
                if (stateByPositionToolStripPanelItem.Items.Contains(extensionStateByPositionToolStripButton)) {
                    stateByPositionToolStripPanelItem.Items.Remove(extensionStateByPositionToolStripButton);
                }
                if (nowToolStripPanelItem.Items.Contains(mExtensionNowToolStripButton)) {
                    nowToolStripPanelItem.Items.Remove(mExtensionNowToolStripButton);
                }
            }

            // Auditor is shown if any one of the three licenses is present and the security pass
            // left mCanUseAuditor set; otherwise it is explicitly hidden, overriding any earlier
            // visibility.
            if ((license.IsLicensedForElderixCC || license.IsLicensedForMCC || license.IsLicensedForSIPCC) && mCanUseAuditor) {
                auditorToolStripTabItem.Visible = true;
            }
            else {
                auditorToolStripTabItem.Visible = false;
            }
        }

        /// <summary>
        /// Static so it can be attached to any bar without holding the form. It acts only when the
        /// bar is floating, meaning its parent is a CommandBarForm, and resets that window to a
        /// fixed 1000 by 110 size.
        /// </summary>
        private static void LCommandBarOnMove(object sender, EventArgs eventArgs) {
#pragma warning disable CS0618 // Type or member is obsolete
            var commandBar = sender as CommandBar;
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
            if (commandBar != null && commandBar.Parent is CommandBarForm) {
#pragma warning restore CS0618 // Type or member is obsolete
                commandBar.Parent.Size = new Size(1000, 110);
            }
        }

        /// <summary>
        /// Same rule as the move handler: a resize of a floating bar snaps its host window back to
        /// 1000 by 110, so a user cannot keep a different floating size.
        /// </summary>
        private static void LCommandBarOnResize(object sender, EventArgs eventArgs) {
#pragma warning disable CS0618 // Type or member is obsolete
            var commandBar = sender as CommandBar;
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
            if (commandBar != null && commandBar.Parent is CommandBarForm) {
#pragma warning restore CS0618 // Type or member is obsolete
                commandBar.Parent.Size = new Size(1000, 110);
            }
        }

        /// <summary>
        /// Tag caches the last severity as text, so the image is rebuilt only when the severity
        /// changes; the comparison ignores case, and a null Tag on first use always triggers a
        /// render.
        /// </summary>
        private void SetAlarmStatus(AlarmSeverity aStatus) {
            if (alarmStatusPicture.Tag == null || !alarmStatusPicture.Tag.ToString().EqualsIgnoreCase(aStatus.TypeConverterToString())) {
                // The image is created at the picture box's current size, so a later change in the
                // box's size alone does not refresh it.
                alarmStatusPicture.Image = AlarmUtil.GetImageFor(aStatus, alarmStatusPicture.Size);
                alarmStatusPicture.Tag = aStatus.TypeConverterToString();
            }
        }

        /// <summary>
        /// Determines what the worst case scenario is for the alarms status and updates the UI appropriately
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void UpdateAlarmStatus(object aSender, EventArgs aArgs) {
            // The highest severity is fetched from the feed for the authenticated server address
            // before taking the lock, which keeps the lock held only for the dispose check and the
            // post.
            AlarmSeverity status = AlarmUtil.GetHighestStatusFromFeed(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress);
            // Locking on components and checking IsDisposed together keep the update from being
            // posted to a form that is being torn down; BeginInvoke then runs SetAlarmStatus on
            // the UI thread.
            lock (components) {
                if (!IsDisposed) {
                    BeginInvoke(new MethodInvoker(
                        delegate { SetAlarmStatus(status); }));
                }
            }
        }

        /// <summary>
        /// Returns true if at least one item node passes its security demand; an empty list returns
        /// false. Every node is checked, with no early exit on the first match.
        /// </summary>
        private static bool CheckManagementBar(XmlNodeList aNodeList) {
            bool result = false;
            ClientUIConfigSettings settings = ClientUIConfigSettings.GetInstance();
            foreach (XmlNode node in aNodeList) {
                if (settings.CheckSecurityDemand(node)) {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Load agents realtime items in the respectives strips.
        /// 
        /// </summary>
        /// <param name="aNodeList">Xml toolbar item node list</param>
        private bool CreateRealTimeBars(XmlNodeList aNodeList) {
            // Starts false and becomes true if any toolbar node's own demand passes, even when
            // none of that node's items pass.
            bool result = false;
            #region Clear panels
            // Every strip is hidden and the panels are emptied first, so calling this again
            // rebuilds the buttons from scratch instead of adding duplicates. The shift, marquee,
            // adherence, callbacks and ports strips have no panel to clear and are only hidden.
            stateByPositionToolStripEx.Visible = false;
            stateByPositionToolStripPanelItem.Items.Clear();

            stateByTimeToolStripEx.Visible = false;
            stateByTimeToolStripPanelItem.Items.Clear();

            shiftToolStripEx.Visible = false;

            periodToolStripEx.Visible = false;
            periodToolStripPanelItem.Items.Clear();

            nowToolStripEx.Visible = false;
            nowToolStripPanelItem.Items.Clear();

            marqueeToolStripEx.Visible = false;

            adherenceToolStripEx.Visible = false;
            detailGridToolStripMenuItem.Visible = false;
            timebarsToolStripMenuItem.Visible = false;

            callbacksToolStripEx.Visible = false;

            portsToolStripEx.Visible = false;
            #endregion

            ClientUIConfigSettings settings = ClientUIConfigSettings.GetInstance();
            foreach (XmlNode node in aNodeList) {
                XmlNodeList itemsList = node.ChildNodes;
                string rtbName = node.Attributes["name"].Value;

                // The group-level demand directly shows only the Shift, Marquee and Period strips;
                // Period also adds its own button. The other listed groups become visible only
                // through their items below.
                if (settings.CheckSecurityDemand(node)) {
                    #region Populate/hide strips
                    switch (rtbName) {
                        case "Position":
                        case "Time":
                        case "Adherence":
                        case "Callback":
                        case "Port":
                        case "Management":
                            break;
                        case "Shift":
                            shiftToolStripEx.Visible = true;
                            break;
                        case "Period":
                            periodToolStripEx.Visible = true;
                            periodToolStripPanelItem.Items.AddRange(new ToolStripItem[] { periodToolStripButton });
                            break;
                        case "Marquee":
                            marqueeToolStripEx.Visible = true;
                            break;
                        default:
                            break;
                    }
                    #endregion
                }

                // Item nodes are checked even when the parent node's demand failed, so each item's
                // own demand decides whether its button appears.
                foreach (XmlNode itemNode in itemsList) {
                    string barItemName = itemNode.Attributes["name"].Value;

                    if (settings.CheckSecurityDemand(itemNode)) {
                        #region Controls visibility handle
                        switch (barItemName) {
                            #region Position
                            case "Agent State by Position":
                                stateByPositionToolStripEx.Visible = true;
                                // AddRange with a one-element array appends the designer-created
                                // button; since the panels were cleared above, each button appears
                                // at most once unless the XML lists the same item twice.
                                stateByPositionToolStripPanelItem.Items.AddRange(new ToolStripItem[] { agentStateByPositionToolStripButton });
                                break;
                            case "Employee State by Position":
                                stateByPositionToolStripEx.Visible = true;
                                stateByPositionToolStripPanelItem.Items.AddRange(new ToolStripItem[] { employeeStateByPositionToolStripButton });
                                break;
                            case "Extension State by Position":
                                stateByPositionToolStripEx.Visible = true;
                                stateByPositionToolStripPanelItem.Items.AddRange(new ToolStripItem[] { extensionStateByPositionToolStripButton });
                                break;
                            #endregion

                            #region Time
                            case "Agent State by Time":
                                stateByTimeToolStripEx.Visible = true;
                                stateByTimeToolStripPanelItem.Items.AddRange(new ToolStripItem[] { agentStateByTimeToolStripButton });
                                break;
                            case "Agent State by Queue by Time":
                                stateByTimeToolStripEx.Visible = true;
                                stateByTimeToolStripPanelItem.Items.AddRange(new ToolStripItem[] { agentStateByQueueByTimeToolStripButton });
                                break;
                            case "Employee State by Time":
                                stateByTimeToolStripEx.Visible = true;
                                stateByTimeToolStripPanelItem.Items.AddRange(new ToolStripItem[] { employeeStateByTimeToolStripButton });
                                break;
                            #endregion

                            #region Queue/GroupQueue
                            case "Queue Now":
                                nowToolStripEx.Visible = true;
                                nowToolStripPanelItem.Items.AddRange(new ToolStripItem[] { queueToolStripButton });
                                break;
                            case "Queue Group Now":
                                nowToolStripEx.Visible = true;
                                nowToolStripPanelItem.Items.AddRange(new ToolStripItem[] { queueGroupToolStripButton });
                                break;
                            case "Visual Queue":
                                nowToolStripEx.Visible = true;
                                nowToolStripPanelItem.Items.AddRange(new ToolStripItem[] { interactiveVisualQueueToolStripButton });
                                break;
                            case "Queue Now Chart":
                                nowToolStripEx.Visible = true;
                                nowToolStripPanelItem.Items.AddRange(new ToolStripItem[] { queueChartToolStripButton });
                                break;
                            case "Queue Group Now Chart":
                                nowToolStripEx.Visible = true;
                                nowToolStripPanelItem.Items.AddRange(new ToolStripItem[] { queueGroupChartToolStripButton });
                                break;

                            case "Queue Performance By Period Chart":
                                periodToolStripEx.Visible = true;
                                periodToolStripPanelItem.Items.AddRange(new ToolStripItem[] { queuePerformanceChartToolStripButton });
                                break;
                            case "Extension Now":
                                nowToolStripEx.Visible = true;
                                // The extension button is added by itself here;
                                // ToggleMCDVoiceWidgets may remove it again later if the ElderixCC
                                // license is missing.
                                nowToolStripPanelItem.Items.Add(mExtensionNowToolStripButton);
                                break;
                            case "Queue Group Performance By Period Chart":
                                periodToolStripEx.Visible = true;
                                periodToolStripPanelItem.Items.AddRange(new ToolStripItem[] { queueGroupPerformanceChartToolStripButton });
                                break;
                            #endregion

                            #region Adherence
                            // Adherence items do not add buttons; they make the strip visible and
                            // turn on the matching menu entry, which was hidden at the start.
                            case "Adherence Grid":
                                adherenceToolStripEx.Visible = true;
                                detailGridToolStripMenuItem.Visible = true;
                                break;
                            case "Adherence Timebars":
                                adherenceToolStripEx.Visible = true;
                                timebarsToolStripMenuItem.Visible = true;
                                break;
                            #endregion

                            #region Callbacks
                            case "Global Callback":
                                callbacksToolStripEx.Visible = true;
                                break;
                            #endregion
                            case "Port":
                                portsToolStripEx.Visible = true;
                                break;
                            default:
                                break;
                        }
                        #endregion
                    }
                }

                #region Ribbon Tabs
                // The demand for the group node is evaluated a second time here, and its result
                // alone decides the return value.
                if (settings.CheckSecurityDemand(node)) {
                    result = true;
                }
                #endregion
            }

            return result;
        }

        /// <summary>
        /// The Ribbon controls always cut words from the controls. Because of that the panels are
        /// resized using a minimun width.
        /// </summary>
        private void AutoResizeRibbons() {
            // Only controls that sit directly inside a RibbonPanel directly under the ribbon are
            // considered; deeper nesting is not searched.
            foreach (var currentControl in ribbonControlAdv1.Controls.OfType<RibbonPanel>().SelectMany(ribbonPanel => ribbonPanel.Controls.OfType<Control>())) {
                int textWidth = TextRenderer.MeasureText(currentControl.Text, currentControl.Font).Width;
                // Adds a 10% margin to the measured text. For example, text 100 px wide on an 105
                // px control gives 110 > 105, so MinimumSize becomes 110 wide at the current
                // height; a control already 110 or wider is left alone.
                if ((int)(textWidth * 1.1) > currentControl.Width) {
                    currentControl.MinimumSize = new Size((int)(textWidth * 1.1), currentControl.Height);
                }
            }
        }

        private void SetBackStageButtonToolTipsOnTruncatedText() {
            foreach (var button in backStage1.Controls.OfType<Button>()) {
                // The tooltip appears when the text is wider than 80% of the button. For example,
                // a 100 px button with 85 px of text gets a tooltip, while 80 px of text does not.
                var width = TextRenderer.MeasureText(button.Text, button.Font).Width;
                var calculatedWidth = 0.8 * (button.Width);

                if (width > calculatedWidth) {
                    // A new ToolTip component is created for each button that qualifies; calling
                    // this again creates new ToolTip instances for the same buttons.
                    new System.Windows.Forms.ToolTip().SetToolTip(button, button.Text);
                }
            }
        }

        #region Statusbar
        private void ShowErrorMonitorLink() {
            // The showErrorMonitor flag makes this call idempotent, so repeated row changes do not
            // restyle the status label again.
            if (showErrorMonitor) return;

            showErrorMonitor = true;
            progressStatus.Text = Properties.Resources.ViewErrorMonitor;
            progressStatus.BackColor = Color.Red;
            progressStatus.ForeColor = Color.Black;
#pragma warning disable CS0618 // Type or member is obsolete
            // Removing before adding keeps exactly one ProgressStatusClick subscription even if
            // the handler was already attached.
            progressStatus.Click -= ProgressStatusClick;
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
            progressStatus.Click += ProgressStatusClick;
#pragma warning restore CS0618 // Type or member is obsolete
        }
        #endregion

        private void DockingStateOnGlobalSharedPropertyChanged(SharedPropertyChangedEventArgs sharedPropertyChangedEventArgs) {
            string name = sharedPropertyChangedEventArgs.Name;

            if (name == "PFShowMonitorControl") {
                // Only an explicit false hides the monitor tabs; a null value or true leaves them
                // as they are, so nothing here shows them again.
                if (sharedPropertyChangedEventArgs.Value != null && !(bool)sharedPropertyChangedEventArgs.Value) {
                    HideAllMonitorControlTabs();
                }
            }
        }

        /// <summary>
        /// Hides the three monitor tabs and the monitor-control strip together so no monitor entry
        /// point is left visible.
        /// </summary>
        private void HideAllMonitorControlTabs() {
            agentMonitorToolStripTabItem.Visible = false;
            employeeMonitorToolStripTabItem.Visible = false;
            extensionMonitorToolStripTabItem.Visible = false;
            monitorControlToolStripEx.Visible = false;
        }

        private void InvokeMiniPhoneWidthSet() {
            // BeginInvoke needs a window handle, so resizes before the handle exists are skipped
            // and no width is set for them.
            if (IsHandleCreated) {
                BeginInvoke(new MethodInvoker(SetMiniPhoneViewWidth));
            }
        }

        #region Statusbar
        private void HideErrorMonitorLink() {
            // Mirrors ShowErrorMonitorLink: the flag guard makes this a no-op when the link is not
            // showing, and the click handler is removed so clicking the cleared label does
            // nothing.
            if (!showErrorMonitor) return;

            showErrorMonitor = false;
#pragma warning disable CS0618 // Type or member is obsolete
            progressStatus.Click -= ProgressStatusClick;
#pragma warning restore CS0618 // Type or member is obsolete
            progressStatus.Text = String.Empty;
            // The label is restored to system colours, undoing the red background set when errors
            // appeared.
            progressStatus.BackColor = SystemColors.Control;
            progressStatus.ForeColor = SystemColors.ControlText;
        }
        #endregion

        private void RegisterRibbonClickHandlerTo(RibbonEventType eventType, ToolStripItem targetItem, EventHandler clickHandler) {
            // Each handler is recorded under its event type before being attached, so
            // ClearRibbonClickHandlersFor can later detach exactly the handlers wired here.
            mEventTypeEvents[eventType].Add(new Pair<ToolStripItem, EventHandler>(targetItem, clickHandler));
            targetItem.Click += clickHandler;
            // Only items whose text is exactly "Coach" are logged; all other items are wired
            // without logging.
            if (targetItem.Text == "Coach") {
                Logger.Log(this, Level.Info, "Wiring click handler for {0}", targetItem);
            }
        }

        private void ClearRibbonClickHandlersFor(RibbonEventType eventType) {
            // Unsubscribes every recorded handler for this event type and then empties its list,
            // so a later register and clear cycle starts fresh without double-wiring.
            foreach (var eventPair in mEventTypeEvents[eventType]) {
                eventPair.First.Click -= eventPair.Second;
            }
            mEventTypeEvents[eventType].Clear();
        }

        private void OnShowSystemTrayIconChange(object sender, SystemTrayEventArgs e) {
            IntPtr intPtrIcon = IntPtr.Zero;
            int[] iconArray;
            Icon handleIcon;

            // Chooses the icon index set for the requested type; any type outside the four listed
            // falls back to the same set as NORMAL.
            switch (e.iconType) {
                case eSystemTrayIcon.NM_CRITICAL:
                    iconArray = new[] { 5, 9 };
                    break;
                case eSystemTrayIcon.NM_WARNING:
                    iconArray = new[] { 6, 9 };
                    break;
                case eSystemTrayIcon.NetworkMonitorUsage:
                    iconArray = new[] { 7, 8 };
                    break;
                case eSystemTrayIcon.NORMAL:
                    iconArray = new[] { 0, 1, 2, 3 };
                    break;
                default:
                    iconArray = new[] { 0, 1, 2, 3 };
                    break;
            }

            // An empty tooltip is replaced with the profile name; a null tooltip is not equal to
            // String.Empty and is passed on as it is.
            if (e.ToolTip == String.Empty) {
                e.ToolTip = profileName.Text;
            }

            #region mTrayIcon.addToSystemTray

            bool networkMonitorAlert = false;
            // Network-monitor entries are added only when their flag is set and they are not
            // already present. If either is added, the requested icon type itself is not added on
            // this call.
            if (e.NetworkMonitor_Critical && !mTrayIcon.ContainsSystemTray(eSystemTrayIcon.NM_CRITICAL)) {
                mTrayIcon.addToSystemTray(eSystemTrayIcon.NM_CRITICAL, Strings.NetworkMonoitorCritical_ToolTip, new[] { 5, 9 });
                networkMonitorAlert = true;
            }

            if (e.NetworkMonitor_Warning && !mTrayIcon.ContainsSystemTray(eSystemTrayIcon.NM_WARNING)) {
                mTrayIcon.addToSystemTray(eSystemTrayIcon.NM_WARNING, Strings.NetworkMonoitorWarning_ToolTip, new[] { 6, 9 });
                networkMonitorAlert = true;
            }

            if (!networkMonitorAlert) {
                mTrayIcon.addToSystemTray(e.iconType, e.ToolTip, iconArray);
            }
            #endregion

            #region mTrayIcon.removeFromSystemTray

            // Entries whose flag is now clear are removed, so the stored set of tray entries
            // follows the current critical and warning flags.
            if (!e.NetworkMonitor_Critical && mTrayIcon.ContainsSystemTray(eSystemTrayIcon.NM_CRITICAL)) {
                mTrayIcon.removeFromSystemTray(eSystemTrayIcon.NM_CRITICAL);
            }

            if (!e.NetworkMonitor_Warning && mTrayIcon.ContainsSystemTray(eSystemTrayIcon.NM_WARNING)) {
                mTrayIcon.removeFromSystemTray(eSystemTrayIcon.NM_WARNING);
            }

            // A NORMAL request also removes the entry for the original icon type, which clears
            // that type's earlier alert.
            if (e.iconType == eSystemTrayIcon.NORMAL) {
                mTrayIcon.removeFromSystemTray(e.iconTypeOrg);
            }
            #endregion

            // With no entries left, the method returns before touching the tray icon, so the
            // current image and text stay as they are.
            if (mTrayIcon.countSystemTray() == 0) {
                return;
            }

            string message = String.Empty;
            var iconList = new List<int>();
            // When more than one entry is present, NORMAL is dropped so only alert entries
            // contribute to the text and animation.
            if (mTrayIcon.countSystemTray() > 1) {
                //remove the default shell icon, cause we have an alert.
                mTrayIcon.removeFromSystemTray(eSystemTrayIcon.NORMAL);
            }

            int index = 1;
            // Builds one tooltip from all remaining entries, separated by newlines with none after
            // the last. It concatenates their icon index arrays, and e.iconType ends up as the key
            // of whichever entry is enumerated last.
            foreach (var item in mTrayIcon.GetLoadedSystemTray()) {
                if (index == mTrayIcon.countSystemTray()) {
                    message += item.Value.ToolTip;
                }
                else {
                    message = message + item.Value.ToolTip + Environment.NewLine;
                }
                iconList.AddRange(item.Value.iconArray);
                e.iconType = item.Key;
                index++;
            }

            if (message != String.Empty) {
                // Messages longer than 64 characters are cut to 60 characters plus "...". For
                // example, a 70-character message becomes 63 characters, while one of 64 or fewer
                // is kept whole.
                if (message.Length > 64) {
                    message = message.Substring(0, 60) + "...";

                }

            }
            mTrayIcon.KeepAnimationAlive = true;

            // The last enumerated type picks both the static image and the recorded iconType; for
            // a type not listed here, no image is set and intPtrIcon stays zero.
            switch (e.iconType) {
                case eSystemTrayIcon.NetworkMonitorUsage:
                    // GetHicon creates an unmanaged icon handle that Icon.FromHandle does not own.
                    // Cloning gives the tray an icon that owns its own data, and the wrapper is
                    // then disposed before DestroyIcon frees the handle.
                    intPtrIcon = ((Bitmap)imgListSysTray.Images[7]).GetHicon();
                    handleIcon = Icon.FromHandle(intPtrIcon);
                    mTrayIcon.iconImage = (Icon)handleIcon.Clone();
                    handleIcon.Dispose();
                    mTrayIcon.Text = message;
                    mTrayIcon.LoadIcons(imgListSysTray, iconList.ToArray());
                    mTrayIcon.iconType = eSystemTrayIcon.NetworkMonitorUsage;
                    break;
                case eSystemTrayIcon.NM_CRITICAL:
                    intPtrIcon = ((Bitmap)imgListSysTray.Images[5]).GetHicon();
                    mTrayIcon.Text = message;
                    handleIcon = Icon.FromHandle(intPtrIcon);
                    mTrayIcon.iconImage = (Icon)handleIcon.Clone();
                    handleIcon.Dispose();
                    mTrayIcon.LoadIcons(imgListSysTray, iconList.ToArray());
                    mTrayIcon.iconType = eSystemTrayIcon.NM_CRITICAL;
                    break;
                case eSystemTrayIcon.NM_WARNING:
                    intPtrIcon = ((Bitmap)imgListSysTray.Images[6]).GetHicon();
                    mTrayIcon.Text = message;
                    handleIcon = Icon.FromHandle(intPtrIcon);
                    mTrayIcon.iconImage = (Icon)handleIcon.Clone();
                    handleIcon.Dispose();
                    mTrayIcon.LoadIcons(imgListSysTray, iconList.ToArray());
                    mTrayIcon.iconType = eSystemTrayIcon.NM_WARNING;
                    break;
                case eSystemTrayIcon.NORMAL:
                    intPtrIcon = ((Bitmap)imgListSysTray.Images[0]).GetHicon();
                    mTrayIcon.Text = message;
                    handleIcon = Icon.FromHandle(intPtrIcon);
                    mTrayIcon.iconImage = (Icon)handleIcon.Clone();
                    handleIcon.Dispose();
                    mTrayIcon.LoadIcons(imgListSysTray, iconList.ToArray());
                    mTrayIcon.iconType = eSystemTrayIcon.NORMAL;
                    break;
            }
            // DestroyIcon runs only when a handle was actually created, which is never the case
            // for a type outside the four handled.
            if (intPtrIcon != IntPtr.Zero) {
                DestroyIcon(intPtrIcon);
            }
        }

        private void ProgressStatusClick(object sender, EventArgs e) {
            ShellController.ShowErrorMonitor();
        }

        private void ErrorMonitorRowChanged(object sender, DataRowChangeEventArgs e) {
            // Runs on every row change, so the status link follows whether the error-monitor table
            // still holds any rows.
            if (WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().ErrorMonitor.Rows.Count > 0) {
                ShowErrorMonitorLink();
            }
            else {
                HideErrorMonitorLink();
            }
        }
        #endregion

        private void OnRestoreComplete(object aSender, RestoreCompleteEventArgs aArgs) {
            // After a successful restore, the status stays on "restart required" until the user
            // agrees to restart. Answering No keeps the app running in that state.
            if (!aArgs.Response.HasErrors) {
                Logger.Log(Level.Info, "Restore complete - Any use of the application until it is restarted is suspect");
                SetConnectStatus(Properties.Resources.RestartRequired);
                if (Show(Properties.Resources.RestoreWarning, Properties.Resources.RestartRequired, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                    // The app is closed through the shell controller before Application.Restart
                    // launches a new instance.
                    ShellController.CloseApp(false);
                    System.Windows.Forms.Application.Restart();
                }
            }
            else {
                // A failed restore only logs and updates the status text; the user is not prompted
                // and the app is not restarted.
                Logger.Log(Level.Info, "Restore failed - A failed restore attempt was detected.");
                SetConnectStatus(Properties.Resources.RestoreFailed);
            }
        }
    }
}
