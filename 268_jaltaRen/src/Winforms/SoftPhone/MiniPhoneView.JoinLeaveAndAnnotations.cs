/*
 * Handles the agent-group join/leave action of the mini softphone and several helpers around it.
 * ShowJoinLeaveDialog checks the controller chain and shows a dialog seeded with the agent's
 * current groups. It turns the chosen group ids into dialable strings with GetAgentGroupDialables,
 * and ExecuteJoinLeaveCommand sends join and leave requests for the key of the monitored device's
 * first line. The rest starts the call annotation task on the UI thread, keeps a one-second Rx
 * ticker that refreshes button state under a lock, checks silent-monitor rights against the
 * current identity, maps ACD state numbers to localized names, and dispatches hotkey messages
 * through a small nested form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Reactive.Linq;

using Microsoft.ApplicationBlocks.UIProcess;

using NAudio.CoreAudioApi;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;

namespace jaltaRen.WinForms.SoftPhone
{
    using jaltaRen.Configuration.Properties;
    /// <summary>
    /// Page that hosts the mini softphone of the agent.
    /// </summary>
    public partial class MiniPhoneView : WindowsFormControlView
    {
        #region Methods for Join/Leave Agent Groups action

        /// <summary>
        /// Shows the Join and Leave Group Dialog
        /// </summary>
        /// <param name="aAgentId">Agent ID to show.</param>
        private void ShowJoinLeaveDialog(Guid aAgentId)
        {
            // Every link of the chain must be non-null before it is used; when one fails, the
            // else-if chain below logs only the first failing link, in the same order as these
            // checks.
            if ((aAgentId != Guid.Empty) && (SoftPhoneController != null) && (SoftPhoneController.SoftPhoneState != null) && (SoftPhoneController.SoftPhoneState.GetCccDataAdapter() != null))
            {
                // Get all groups for which agent can join.
                using (AgentJoinLeaveGroupDialog agentGroupDialog = new AgentJoinLeaveGroupDialog())
                {
                    // The dialog is given the groups the agent is currently present in; only an OK
                    // result leads to any request, so cancelling sends nothing.
                    if (agentGroupDialog.ShowForAgent(aAgentId, ApplicationDataUtil.PresentInGroups(SoftPhoneController.SoftPhoneState.GetCccDataAdapter().Data, aAgentId)) == DialogResult.OK)
                    {
                        // JoiningDevices and LeavingDevices are lists of group Guids, each mapped
                        // to dialables first; an empty list becomes an empty array, which
                        // ExecuteJoinLeaveCommand then skips.
                        ExecuteJoinLeaveCommand(GetAgentGroupDialables(agentGroupDialog.JoiningDevices), GetAgentGroupDialables(agentGroupDialog.LeavingDevices));
                    }
                }
            }
            else if (aAgentId == Guid.Empty)
            {
                Logger.Log(Level.Error, "aAgentId is empty.", Array.Empty<object>());
            }
            else if (SoftPhoneController == null)
            {
                Logger.Log(Level.Error, "SoftPhoneController is null.", Array.Empty<object>());
            }
            else if (SoftPhoneController.SoftPhoneState == null)
            {
                Logger.Log(Level.Error, "SoftPhoneController.SoftPhoneState is null.", Array.Empty<object>());
            }
            else if (SoftPhoneController.SoftPhoneState.GetCccDataAdapter() == null)
            {
                Logger.Log(Level.Error, "SoftPhoneController.SoftPhoneState.GetCccDataAdapter() is null.", Array.Empty<object>());
            }
        }

        /// <summary>
        /// Execute Join Leave Command
        /// </summary>
        /// <param name="aJoiningGroups">String of joining group dialables</param>
        /// <param name="aLeavingGroups">String of leaving group dialables</param>
        private void ExecuteJoinLeaveCommand(string[] aJoiningGroups, string[] aLeavingGroups)
        {
            // Only the first line of the monitored device is used, so a device with no lines logs
            // an error and sends nothing.
            if ((SoftPhoneState != null) && (SoftPhoneState.DeviceState != null) && (SoftPhoneState.DeviceState.MonitoredDevice != null) && (SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length != 0))
            {
                string reportingDN = SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                if (reportingDN != string.Empty)
                {
                    string extension = SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                    // Both variables hold the same first-line key, so this check adds only the
                    // agent key; when m_agentPKey is Guid.Empty the method returns without a
                    // request and without a log entry.
                    if ((extension != string.Empty) && (m_agentPKey != Guid.Empty))
                    {
                        // Joins are sent before leaves as two separate client calls, each skipped
                        // when its array is empty; for example, joining one group and leaving none
                        // sends a single DeviceJoinGroups request.
                        if (aJoiningGroups.Length != 0)
                        {
                            RealTimeFactory.GetDeviceControlClient().DeviceJoinGroups(m_agentPKey, extension, aJoiningGroups);
                        }

                        if (aLeavingGroups.Length != 0)
                        {
                            RealTimeFactory.GetDeviceControlClient().DeviceLeaveGroups(m_agentPKey, extension, aLeavingGroups);
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "reportingDN is empty.", Array.Empty<object>());
                }
            }
            else if (SoftPhoneState == null)
            {
                Logger.Log(Level.Error, "SoftPhoneState is null.", Array.Empty<object>());
            }
            else if (SoftPhoneState.DeviceState == null)
            {
                Logger.Log(Level.Error, "SoftPhoneState.DeviceState is null.", Array.Empty<object>());
            }
            else if (SoftPhoneState.DeviceState.MonitoredDevice == null)
            {
                Logger.Log(Level.Error, "SoftPhoneState.DeviceState.MonitoredDevice is null.", Array.Empty<object>());
            }
            else if (SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length == 0)
            {
                Logger.Log(Level.Error, "SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length is 0.", Array.Empty<object>());
            }
        }

        /// <summary>
        /// get the list of group dialables based on the list of agent groups.
        /// </summary>
        /// <param name="agtGroups"></param>
        /// <returns></returns>
        private string[] GetAgentGroupDialables(List<Guid> agtGroups)
        {
            // The strings for all given group ids come from one SoftPhoneState.GetAgentGroupRow
            // call; an empty input list returns a zero-length array without touching
            // SoftPhoneState.
            List<string> list = new List<string>();
            if (agtGroups.Count > 0)
            {
                list.AddRange(SoftPhoneState.GetAgentGroupRow(agtGroups));
            }

            // The array is filled in the list's enumeration order, so dialables keep the order
            // GetAgentGroupRow returned them in.
            string[] array = new string[list.Count];
            if (list.Count > 0)
            {
                int num = 0;
                foreach (string item in list)
                {
                    array[num] = item;
                    num++;
                }
            }

            return array;
        }
        #endregion


        #region properties

        /// <summary>
        /// This getter has a side effect: when ShowCallAnnotations is set but CccObjectModel
        /// reports annotations not running, it starts the annotation form first. It returns true
        /// whenever ShowCallAnnotations is set, including just after starting the form, and false
        /// otherwise.
        /// </summary>
        private bool IsCallAnnotationsRunning
        {
            get
            {
                bool result = false;
                if (SoftPhoneState.ShowCallAnnotations)
                {
                    if (!CccObjectModel.IsCallAnnotationsRunning)
                    {
                        if (InvokeRequired)
                        {
                            // Control.Invoke runs the delegate on the UI thread and waits for it,
                            // so a background caller blocks until the navigation task has been
                            // started.
                            Invoke(new Action(showCallAnnotationForm));
                        }
                        else
                        {
                            showCallAnnotationForm();
                        }
                    }
                    result = true;
                }
                return result;
            }
        }

        #endregion

        #region private and protected methods
        private void showCallAnnotationForm()
        {
            try
            {
                // Starts the annotation navigation task with the shell's task id and navigation
                // graph; any exception is logged and swallowed, so the caller still carries on.
                UIPManager.StartNavigationTask("CallAnnotationTask", new TaskArgumentsHolder(CccObjectModel.ShellTaskId, CccObjectModel.ShellNavGraph, null));
            }
            catch (Exception obj)
            {
                Logger.Log(this, obj);
            }
        }

        /// <summary>
        /// Shares mTimerLocker with CreateUpdateTimer so the null check and assignment of
        /// mStateUpdateTimeTicker happen as one step; disposing the subscription stops the ticks,
        /// and resetting it to null lets a later CreateUpdateTimer start a fresh one. A second call
        /// does nothing.
        /// </summary>
        private void DisposeUpdateTimer()
        {
            lock (mTimerLocker)
            {
                if (mStateUpdateTimeTicker != null)
                {
                    mStateUpdateTimeTicker.Dispose();
                    mStateUpdateTimeTicker = null;
                }
            }
        }

        private void CreateUpdateTimer()
        {
            lock (mTimerLocker)
            {
                if (mStateUpdateTimeTicker == null)
                {
                    // Observable.Interval without a scheduler ticks on the Rx default scheduler,
                    // so UpdateButtonState runs off the UI thread once per second; because of the
                    // null check, at most one ticker exists at a time.
                    mStateUpdateTimeTicker = Observable.Interval(TimeSpan.FromSeconds(1.0)).Subscribe(delegate
                        {
                            UpdateButtonState();
                        }
                    );
                }
            }
        }

        /// <summary>
        /// Checks if silent monitor is allowed.
        /// </summary>
        /// <returns>true if allowed; otherwise false.</returns>
        private bool SilentMonitorDeviceAllowed(string agentReporting)
        {
            // Builds an agent-specific operation name and an unrestricted one, then takes the
            // first security operation row whose name matches either, ignoring case. Access needs
            // all five flags on that one row: a row with View, Edit, Create and Del set but
            // Execute clear gives false. Any exception is logged and the method returns false.
            bool result = false;
            try
            {
                var userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
                if (userIdentity != null)
                {
                    var authorizationData = userIdentity.AuthorizationData;
                    if (authorizationData != null)
                    {
                        // If the reporting DN matches no agent, GetAgentIdByReporting returns
                        // Guid.Empty's text, and that text becomes part of this name.
                        string operation = "uuid://SilentMonitor/" + GetAgentIdByReporting(agentReporting);
                        string unrestrictedOperation = "uuid://SilentMonitor/unrestricted";
                        var securityOperations = authorizationData.tblSecurityOperations.AsEnumerable();
                        var securityOp = securityOperations.FirstOrDefault(row => row.Name.Equals(unrestrictedOperation, StringComparison.OrdinalIgnoreCase) || row.Name.Equals(operation, StringComparison.OrdinalIgnoreCase));
                        if (securityOp != null)
                        {
                            result = (securityOp.View && securityOp.Edit && securityOp.Create && securityOp.Del && securityOp.Execute);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SilentMonitorDeviceAllowed() - Error checking permissions. {0}", new object[] { ex.ToString() });
            }

            return result;
        }

        /// <summary>
        /// Utility method to find a specified agent.
        /// </summary>
        /// <param name="reporting">reporting DN of the agent.</param>
        /// <returns>Agent Id.</returns>
        private string GetAgentIdByReporting(string reporting)
        {
            string sAgentId = Guid.Empty.ToString();
            // Matches Reporting by exact equality; when several agents share a reporting DN the
            // first row wins, and when none match a warning is logged and Guid.Empty's text is
            // returned. The query is enumerated twice, once by Any and once by First.
            IEnumerable<ApplicationData.tblConfig_AgentRow> agents = (from a in this.SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent where a.Reporting == reporting select a);
            if (agents.Any())
            {
                sAgentId = agents.First().Pkey.ToString();
            }
            else
            {
                Logger.Log(this, Level.Warning, "GetAgentIdByReporting() - Unable to find agent using reporting: [{0}]", new object[] { reporting });
            }

            return sAgentId;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl and optionally releases the 
        /// managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the ring timer, context menus and image lists created
            // with it in InitializeComponent, so disposing it releases them before the base
            // control is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiniPhoneView));
            this.phoneFunctionsStrip = new System.Windows.Forms.ToolStrip();
            this.btnAgentState = new System.Windows.Forms.ToolStripButton();
            this.btnAgentActions = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.agentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hotDeskingUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetMKB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveMKB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetDND = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveDND = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancelWorkTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancelReseizeTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuJoinLeaveAgentGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrRingPlay = new System.Windows.Forms.Timer(this.components);
            this.phoneContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewPhoneToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewFunctionsToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phoneTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.traymnuActions = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTrayMenuAgentLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTrayMenuHotDeskingUserLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuSetMKB = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuRemoveMKB = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuSetDND = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuRemoveDND = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuCancelWorkTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.traymnuCancelReseizeTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.stateImageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.trayImageList = new System.Windows.Forms.ImageList(this.components);
            this.phoneLinesView1 = new PhoneLinesView();
            this.phoneFunctionsStrip.SuspendLayout();
            this.phoneContextMenu.SuspendLayout();
            this.phoneTrayMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // phoneFunctionsStrip
            // 
            this.phoneFunctionsStrip.BackColor = System.Drawing.Color.Transparent;
            this.phoneFunctionsStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.phoneFunctionsStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.phoneFunctionsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAgentState,
            this.btnAgentActions});
            this.phoneFunctionsStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.phoneFunctionsStrip, "phoneFunctionsStrip");
            this.phoneFunctionsStrip.Name = "phoneFunctionsStrip";
            this.phoneFunctionsStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.phoneFunctionsStrip.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.phoneFunctionsStrip_ItemAdded);
            this.phoneFunctionsStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.phoneFunctionsStrip_MouseMove);
            // 
            // btnAgentState
            // 
            resources.ApplyResources(this.btnAgentState, "btnAgentState");
            this.btnAgentState.Name = "btnAgentState";
            // 
            // btnAgentActions
            // 
            this.btnAgentActions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAgentActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLogin,
            this.mnuLogout,
            this.mnuSetMKB,
            this.mnuRemoveMKB,
            this.mnuSetDND,
            this.mnuRemoveDND,
            this.mnuCancelWorkTimer,
            this.mnuCancelReseizeTimer,
            this.mnuJoinLeaveAgentGroup});
            resources.ApplyResources(this.btnAgentActions, "btnAgentActions");
            this.btnAgentActions.Name = "btnAgentActions";
            // 
            // mnuLogin
            // 
            this.mnuLogin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.agentsToolStripMenuItem,
            this.hotDeskingUsersToolStripMenuItem});
            this.mnuLogin.Name = "mnuLogin";
            resources.ApplyResources(this.mnuLogin, "mnuLogin");
            // 
            // agentsToolStripMenuItem
            // 
            this.agentsToolStripMenuItem.Name = "agentsToolStripMenuItem";
            resources.ApplyResources(this.agentsToolStripMenuItem, "agentsToolStripMenuItem");
            // 
            // hotDeskingUsersToolStripMenuItem
            // 
            this.hotDeskingUsersToolStripMenuItem.Name = "hotDeskingUsersToolStripMenuItem";
            resources.ApplyResources(this.hotDeskingUsersToolStripMenuItem, "hotDeskingUsersToolStripMenuItem");
            // 
            // mnuLogout
            // 
            this.mnuLogout.Name = "mnuLogout";
            resources.ApplyResources(this.mnuLogout, "mnuLogout");
            this.mnuLogout.Click += new System.EventHandler(this.mnuLogout_Click);
            // 
            // mnuSetMKB
            // 
            this.mnuSetMKB.Name = "mnuSetMKB";
            resources.ApplyResources(this.mnuSetMKB, "mnuSetMKB");
            // 
            // mnuRemoveMKB
            // 
            this.mnuRemoveMKB.Name = "mnuRemoveMKB";
            resources.ApplyResources(this.mnuRemoveMKB, "mnuRemoveMKB");
            this.mnuRemoveMKB.Click += new System.EventHandler(this.mnuRemoveMKB_Click);
            // 
            // mnuSetDND
            // 
            this.mnuSetDND.Name = "mnuSetDND";
            resources.ApplyResources(this.mnuSetDND, "mnuSetDND");
            this.mnuSetDND.Click += new System.EventHandler(this.mnuSetDND_Click);
            // 
            // mnuRemoveDND
            // 
            this.mnuRemoveDND.Name = "mnuRemoveDND";
            resources.ApplyResources(this.mnuRemoveDND, "mnuRemoveDND");
            this.mnuRemoveDND.Click += new System.EventHandler(this.mnuRemoveDND_Click);
            // 
            // mnuCancelWorkTimer
            // 
            resources.ApplyResources(this.mnuCancelWorkTimer, "mnuCancelWorkTimer");
            this.mnuCancelWorkTimer.Name = "mnuCancelWorkTimer";
            this.mnuCancelWorkTimer.Click += new System.EventHandler(this.mnuCancelWorkTimer_Click);
            // 
            // mnuCancelReseizeTimer
            // 
            this.mnuCancelReseizeTimer.Name = "mnuCancelReseizeTimer";
            resources.ApplyResources(this.mnuCancelReseizeTimer, "mnuCancelReseizeTimer");
            this.mnuCancelReseizeTimer.Click += new System.EventHandler(this.mnuCancelReseizeTimer_Click);
            // 
            // mnuJoinLeaveAgentGroup
            // 
            this.mnuJoinLeaveAgentGroup.Name = "mnuJoinLeaveAgentGroup";
            resources.ApplyResources(this.mnuJoinLeaveAgentGroup, "mnuJoinLeaveAgentGroup");
            this.mnuJoinLeaveAgentGroup.Click += new System.EventHandler(this.mnuJoinLeaveAgentGroup_Click);
            // 
            // tmrRingPlay
            // 
            this.tmrRingPlay.Interval = 4000;
            this.tmrRingPlay.Tick += new System.EventHandler(this.tmrRingPlay_Tick);
            // 
            // phoneContextMenu
            // 
            this.phoneContextMenu.BackColor = System.Drawing.SystemColors.Control;
            this.phoneContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.configureToolStripMenuItem});
            this.phoneContextMenu.Name = "phoneContextMenu";
            resources.ApplyResources(this.phoneContextMenu, "phoneContextMenu");
            this.phoneContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.phoneContextMenu_Opening);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewPhoneToolbar,
            this.mnuViewFunctionsToolbar});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // mnuViewPhoneToolbar
            // 
            this.mnuViewPhoneToolbar.Checked = true;
            this.mnuViewPhoneToolbar.CheckOnClick = true;
            this.mnuViewPhoneToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewPhoneToolbar.Name = "mnuViewPhoneToolbar";
            resources.ApplyResources(this.mnuViewPhoneToolbar, "mnuViewPhoneToolbar");
            this.mnuViewPhoneToolbar.Click += new System.EventHandler(this.mnuViewPhoneToolbar_Click);
            // 
            // mnuViewFunctionsToolbar
            // 
            this.mnuViewFunctionsToolbar.CheckOnClick = true;
            this.mnuViewFunctionsToolbar.Name = "mnuViewFunctionsToolbar";
            resources.ApplyResources(this.mnuViewFunctionsToolbar, "mnuViewFunctionsToolbar");
            this.mnuViewFunctionsToolbar.Click += new System.EventHandler(this.mnuViewFunctionsToolbar_Click);
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            resources.ApplyResources(this.configureToolStripMenuItem, "configureToolStripMenuItem");
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.configureToolStripMenuItem_Click);
            // 
            // phoneTrayMenu
            // 
            this.phoneTrayMenu.BackColor = System.Drawing.Color.Transparent;
            this.phoneTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.traymnuActions});
            this.phoneTrayMenu.Name = "phoneTrayMenu";
            resources.ApplyResources(this.phoneTrayMenu, "phoneTrayMenu");
            this.phoneTrayMenu.Opening += new System.ComponentModel.CancelEventHandler(this.phoneTrayMenu_Opening);
            // 
            // traymnuActions
            // 
            this.traymnuActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.traymnuLogin,
            this.traymnuLogout,
            this.traymnuSetMKB,
            this.traymnuRemoveMKB,
            this.traymnuSetDND,
            this.traymnuRemoveDND,
            this.traymnuCancelWorkTimer,
            this.traymnuCancelReseizeTimer});
            this.traymnuActions.Name = "traymnuActions";
            resources.ApplyResources(this.traymnuActions, "traymnuActions");
            // 
            // traymnuLogin
            // 
            this.traymnuLogin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTrayMenuAgentLogin,
            this.toolStripTrayMenuHotDeskingUserLogin});
            this.traymnuLogin.Name = "traymnuLogin";
            resources.ApplyResources(this.traymnuLogin, "traymnuLogin");
            // 
            // toolStripTrayMenuAgentLogin
            // 
            this.toolStripTrayMenuAgentLogin.Name = "toolStripTrayMenuAgentLogin";
            resources.ApplyResources(this.toolStripTrayMenuAgentLogin, "toolStripTrayMenuAgentLogin");
            // 
            // toolStripTrayMenuHotDeskingUserLogin
            // 
            this.toolStripTrayMenuHotDeskingUserLogin.Name = "toolStripTrayMenuHotDeskingUserLogin";
            resources.ApplyResources(this.toolStripTrayMenuHotDeskingUserLogin, "toolStripTrayMenuHotDeskingUserLogin");
            // 
            // traymnuLogout
            // 
            this.traymnuLogout.Name = "traymnuLogout";
            resources.ApplyResources(this.traymnuLogout, "traymnuLogout");
            this.traymnuLogout.Click += new System.EventHandler(this.mnuLogout_Click);
            // 
            // traymnuSetMKB
            // 
            this.traymnuSetMKB.Name = "traymnuSetMKB";
            resources.ApplyResources(this.traymnuSetMKB, "traymnuSetMKB");
            // 
            // traymnuRemoveMKB
            // 
            this.traymnuRemoveMKB.Name = "traymnuRemoveMKB";
            resources.ApplyResources(this.traymnuRemoveMKB, "traymnuRemoveMKB");
            this.traymnuRemoveMKB.Click += new System.EventHandler(this.mnuRemoveMKB_Click);
            // 
            // traymnuSetDND
            // 
            this.traymnuSetDND.Name = "traymnuSetDND";
            resources.ApplyResources(this.traymnuSetDND, "traymnuSetDND");
            this.traymnuSetDND.Click += new System.EventHandler(this.mnuSetDND_Click);
            // 
            // traymnuRemoveDND
            // 
            this.traymnuRemoveDND.Name = "traymnuRemoveDND";
            resources.ApplyResources(this.traymnuRemoveDND, "traymnuRemoveDND");
            this.traymnuRemoveDND.Click += new System.EventHandler(this.mnuRemoveDND_Click);
            // 
            // traymnuCancelWorkTimer
            // 
            resources.ApplyResources(this.traymnuCancelWorkTimer, "traymnuCancelWorkTimer");
            this.traymnuCancelWorkTimer.Name = "traymnuCancelWorkTimer";
            this.traymnuCancelWorkTimer.Click += new System.EventHandler(this.mnuCancelWorkTimer_Click);
            // 
            // traymnuCancelReseizeTimer
            // 
            this.traymnuCancelReseizeTimer.Name = "traymnuCancelReseizeTimer";
            resources.ApplyResources(this.traymnuCancelReseizeTimer, "traymnuCancelReseizeTimer");
            this.traymnuCancelReseizeTimer.Click += new System.EventHandler(this.mnuCancelReseizeTimer_Click);
            // 
            // stateImageList
            // 
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImageList.Images.SetKeyName(0, "Voice_Unknown.png");
            this.stateImageList.Images.SetKeyName(1, "Voice_Logout.png");
            this.stateImageList.Images.SetKeyName(2, "Voice_Idle.png");
            this.stateImageList.Images.SetKeyName(3, "Voice_ACD.png");
            this.stateImageList.Images.SetKeyName(4, "Voice_Hold_ACD.png");
            this.stateImageList.Images.SetKeyName(5, "Non_ACD.png");
            this.stateImageList.Images.SetKeyName(6, "Non_Hold_ACD.png");
            this.stateImageList.Images.SetKeyName(7, "OutboundCall.png");
            this.stateImageList.Images.SetKeyName(8, "OutboundHold.png");
            this.stateImageList.Images.SetKeyName(9, "DND.png");
            this.stateImageList.Images.SetKeyName(10, "Worktimer.png");
            this.stateImageList.Images.SetKeyName(11, "Voice_MKB.png");
            this.stateImageList.Images.SetKeyName(12, "Voice_Ringing.png");
            this.stateImageList.Images.SetKeyName(13, "Voice_System_Idle.png");
            // 
            // stateImageListSmall
            // 
            this.stateImageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageListSmall.ImageStream")));
            this.stateImageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImageListSmall.Images.SetKeyName(0, "Unknown.png");
            this.stateImageListSmall.Images.SetKeyName(1, "logout.png");
            this.stateImageListSmall.Images.SetKeyName(2, "idle.png");
            this.stateImageListSmall.Images.SetKeyName(3, "ACD.png");
            this.stateImageListSmall.Images.SetKeyName(4, "HoldACD.png");
            this.stateImageListSmall.Images.SetKeyName(5, "NonACD.png");
            this.stateImageListSmall.Images.SetKeyName(6, "HoldNonACD.png");
            this.stateImageListSmall.Images.SetKeyName(7, "outbound.png");
            this.stateImageListSmall.Images.SetKeyName(8, "OutboundHold.png");
            this.stateImageListSmall.Images.SetKeyName(9, "DND.png");
            this.stateImageListSmall.Images.SetKeyName(10, "worktimer.png");
            this.stateImageListSmall.Images.SetKeyName(11, "MKB.png");
            this.stateImageListSmall.Images.SetKeyName(12, "ringing.png");
            this.stateImageListSmall.Images.SetKeyName(13, "Voice_System_Idle.png");
            // 
            // trayImageList
            // 
            this.trayImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("trayImageList.ImageStream")));
            this.trayImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.trayImageList.Images.SetKeyName(0, "phoneSmall.png");
            this.trayImageList.Images.SetKeyName(1, "leaveMsgSmall.png");
            this.trayImageList.Images.SetKeyName(2, "leaveMsgSmallRed.png");
            // 
            // phoneLinesView1
            // 
            this.phoneLinesView1.BackColor = System.Drawing.Color.Transparent;
            this.phoneLinesView1.DialableNumber = "";
            this.phoneLinesView1.DialFunctionEnabled = true;
            resources.ApplyResources(this.phoneLinesView1, "phoneLinesView1");
            this.phoneLinesView1.Name = "phoneLinesView1";
            this.phoneLinesView1.RequestingDial += new System.EventHandler(this.phoneLinesView1_RequestingDial);
            this.phoneLinesView1.RequestingRedial += new System.EventHandler(this.phoneLinesView1_RequestingRedial);
            this.phoneLinesView1.RequestingConversationWindow += new System.EventHandler<PointEventArgs>(this.phoneLinesView1_RequestingConversationWindow);
            this.phoneLinesView1.RequestingContactSelectWindow += new System.EventHandler<PointEventArgs>(this.phoneLinesView1_RequestingContactSelectWindow);
            this.phoneLinesView1.SoftButtonPressed += new System.EventHandler<SoftButtonPressedEventArgs>(this.phoneLinesView1_SoftButtonPressed);
            this.phoneLinesView1.RequestCancel += new System.EventHandler(this.phoneLinesView1_RequestCancel);
            this.phoneLinesView1.RequestMessageFunction += new System.EventHandler(this.phoneLinesView1_RequestMessageFunction);
            this.phoneLinesView1.DigitPressed += new System.EventHandler<DialedDigitEventArgs>(this.phoneLinesView1_DigitPressed);
            // 
            // MiniPhoneView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.phoneContextMenu;
            this.Controls.Add(this.phoneLinesView1);
            this.Controls.Add(this.phoneFunctionsStrip);
            this.Name = "MiniPhoneView";
            this.Load += new System.EventHandler(this.MiniPhoneView_Load);
            this.phoneFunctionsStrip.ResumeLayout(false);
            this.phoneFunctionsStrip.PerformLayout();
            this.phoneContextMenu.ResumeLayout(false);
            this.phoneTrayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Receives window messages and turns a WM_HOTKEY whose wParam is a key of the supplied map
        /// into a call to the mapped handler, with this form as sender.
        /// </summary>
        private class MyInternalForm : Form
        {
            private readonly Dictionary<int, EventHandler> m_shortcutKeyMaps;

            public MyInternalForm(Dictionary<int, EventHandler> dic)
            {
                // The dictionary is kept by reference, so entries the owner adds or removes later
                // are seen by WndProc.
                m_shortcutKeyMaps = dic;
            }

            protected override void WndProc(ref Message m)
            {
                // Default processing runs first; any other message, or a hotkey id missing from
                // the map, is otherwise ignored.
                base.WndProc(ref m);
                if (m.Msg == WM_HOTKEY && m_shortcutKeyMaps.ContainsKey(m.WParam.ToInt32()))
                {
                    m_shortcutKeyMaps[m.WParam.ToInt32()].Invoke(this, EventArgs.Empty);
                }
            }
        }

        private static readonly ResourceManager mResources = Resources.ResourceManager;
        /// <summary>
        /// A single NAudio device enumerator is created when the type is first used and is shared
        /// by every MiniPhoneView instance.
        /// </summary>
        private static MMDeviceEnumerator audioEnumerator = new MMDeviceEnumerator();
        private class ACDStateResourcer
        {
            /// <summary>
            /// The string table is loaded once from the named resource in the assembly that
            /// contains this class.
            /// </summary>
            private static readonly ResourceManager strings = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.SoftPhone.strings", typeof(ACDStateResourcer).Assembly);

            /// <summary>
            /// States 0 to 13 map directly to ACD_STATE_n. Higher states are folded with (state -
            /// 14) % 10: remainders 0 to 4 keep their number and 5 to 9 map to 9 to 13, so names 5
            /// to 8 never come from the folded range. For example, 14 gives ACD_STATE_0, 20 gives
            /// remainder 6 and ACD_STATE_10, and 33 gives remainder 9 and ACD_STATE_13.
            /// </summary>
            public static string GetStateName(int state)
            {
                string result = string.Empty;
                if (state >= 0 && state <= 13)
                {
                    result = strings.GetString("ACD_STATE_" + state);
                    return result;
                }

                // For negative states, C# % keeps the sign. For -1 the remainder is -5, no case
                // matches, and the empty string is returned; -6 gives remainder 0 and ACD_STATE_0.
                switch ((state - 14) % 10)
                {
                case 0:
                    result = strings.GetString("ACD_STATE_0");
                    break;
                case 1:
                    result = strings.GetString("ACD_STATE_1");
                    break;
                case 2:
                    result = strings.GetString("ACD_STATE_2");
                    break;
                case 3:
                    result = strings.GetString("ACD_STATE_3");
                    break;
                case 4:
                    result = strings.GetString("ACD_STATE_4");
                    break;
                case 5:
                    result = strings.GetString("ACD_STATE_9");
                    break;
                case 6:
                    result = strings.GetString("ACD_STATE_10");
                    break;
                case 7:
                    result = strings.GetString("ACD_STATE_11");
                    break;
                case 8:
                    result = strings.GetString("ACD_STATE_12");
                    break;
                case 9:
                    result = strings.GetString("ACD_STATE_13");
                    break;
                }

                return result;
            }
        }
    }
}
