/*
 * Fills the shell form's ribbon with the commands that fit the agent, employee or extension picked
 * on a real-time monitor, and keeps the employee grid's event wiring current. Each ribbon button
 * is bound to a command object wrapped in a DeviceControlClickAdapter, so a click runs that
 * command against rows captured when the ribbon was built. Chat and call-recording commands are
 * not built here; they are taken from context menus that another component supplies and are moved
 * into ribbon drop-downs. Silent-monitor commands report back through two callbacks that may run
 * off the UI thread, so both marshal onto it first. The set of agents tagged for silent monitoring
 * is kept in shared form state and read back whenever the conversation group is rebuilt.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Realtime;
using jaltaRen.RTStream;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Chat;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Xceed.Grid;
using Csla;
using DevExpress.XtraEditors.Repository;
using jaltaRen.CallRecording;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.CCS.Data;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
    {
        private void BuildConversationCommands(Application.Data.Configuration.ApplicationData.tblConfig_AgentRow aAgentRow, bool registerClickEvents = true)
        {
            // Stored in form state so that other ribbon code knows which agent the conversation
            // group currently targets.
            mSelectedAgentIdInStateOrPositionMonitor = aAgentRow.Pkey;
            NodeTypes nodeType = (NodeTypes)aAgentRow.tblEnterpriseConfig_NodeRow.FKNodeType;
            // The group is hidden when the agent's node type does not allow conversation
            // monitoring, or when the agent is one of the logged-in identity's own agent IDs. In
            // that second case a user cannot monitor themselves.
            if (!AllowedToMonitorConversation(nodeType) || WinForm_Applications.ClientShell.Configuration.App.GetIdentity().AgentIDs.Contains(aAgentRow.Pkey))
            {
                agentConversationToolStripEx.Visible = false;
            }
            else
            {
                // Only these four states count as a live interaction. Any other state, such as
                // idle or make busy, falls through to the tag panel.
                var possibleStatesForConversation = new List<CurrentState>{CurrentState.OnVoiceConversation, CurrentState.OnChatSession, CurrentState.OnEmailInteraction, CurrentState.OnSocialMediaInteraction};
                var isOnInteraction = possibleStatesForConversation.Contains(aAgentRow.GetStateRow().GetCurrentState());
                
                agentConversationToolStripEx.Visible = true;
                agentConversationToolStripEx.Text = $"{aAgentRow.FirstName} {aAgentRow.LastName}";
                // With a live interaction, the listen, coach and barge panel is shown. Otherwise
                // only the tag panel is shown, so the agent can be marked for monitoring later.
                if (isOnInteraction)
                {
                    agentConversationToolStripPanelItem.Visible = true;
                    agentConversationSilentMonitorTagToolStripPanelItem.Visible = false;
                }
                else
                {
                    agentConversationToolStripPanelItem.Visible = false;
                    agentConversationSilentMonitorTagToolStripPanelItem.Visible = true;
                    // The toggle shows whether this agent is already tagged, so the button stays
                    // in step with mSilentMonitorTags across rebuilds.
                    agentConversationTagSilentMonitorToolStripButton.Checked = mSilentMonitorTags.Contains(aAgentRow.Pkey);
                }

                // Passing false refreshes only the visibility, text and check state, without
                // registering new click handlers for the same buttons.
                if (registerClickEvents)
                {
                    // Each button gets its own command bound to this agent's Pkey and a monitor
                    // level. The command calls the request callback before it sends and the result
                    // callback with the HTTP response.
                    RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                        agentConversationSilentMonitorToolStripButton,
                        new DeviceControlClickAdapter(
                            new AgentSilentMonitorCommand(aAgentRow.Pkey, SilentMonitorLevel.Listen,
                                agentConversationSilentMonitorToolStripButton, UpdateRibbonButtonFromSilentMonitorRequest, UpdateRibbonButtonFromSilentMonitorResult)).OnClickHandler);

                    RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                        agentConversationCoachToolStripButton,
                        new DeviceControlClickAdapter(
                            new AgentSilentMonitorCommand(aAgentRow.Pkey, SilentMonitorLevel.Coach,
                                agentConversationCoachToolStripButton, UpdateRibbonButtonFromSilentMonitorRequest, UpdateRibbonButtonFromSilentMonitorResult)).OnClickHandler);

                    RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                        agentConversationBargeToolStripButton,
                        new DeviceControlClickAdapter(
                            new AgentSilentMonitorCommand(aAgentRow.Pkey, SilentMonitorLevel.Barge,
                                agentConversationBargeToolStripButton, UpdateRibbonButtonFromSilentMonitorRequest, UpdateRibbonButtonFromSilentMonitorResult)).OnClickHandler);

                    // The tag button reuses the Listen level but passes isTag: true.
                    // UpdateRibbonButtonFromSilentMonitorRequest tells it apart from the live
                    // buttons by the button's Name.
                    RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                        agentConversationTagSilentMonitorToolStripButton,
                        new DeviceControlClickAdapter(
                            new AgentSilentMonitorCommand(aAgentRow.Pkey, SilentMonitorLevel.Listen,
                                agentConversationTagSilentMonitorToolStripButton, UpdateRibbonButtonFromSilentMonitorRequest, UpdateRibbonButtonFromSilentMonitorResult, isTag: true)).OnClickHandler);
                }
            }
        }

        /// <summary>
        /// Callback invoked by AgentSilentMonitorCommand when a request is about to be made; for
        /// the tag button it also updates the shared tag set.
        /// </summary>
        private void UpdateRibbonButtonFromSilentMonitorRequest(ToolStripButton item, Guid agentId, SilentMonitorLevel level)
        {
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread. The return stops the body from running a
                // second time on the calling thread.
                Invoke(new Action(() => UpdateRibbonButtonFromSilentMonitorRequest(item, agentId, level)));

                return;
            }

            // The buttons are matched by Name, not by reference, so only the tag button changes
            // the tag set. Any other button's request is only logged.
            if (agentConversationTagSilentMonitorToolStripButton.Name == item.Name)
            {
                // The Checked state read here decides the action. Unchecked removes the agent from
                // the tag set and checked adds it.
                if (!item.Checked)
                {
                    Logger.Log(this, Level.Info, "Untagging agent [{0}] for silent monitor at level [{1}]", agentId, level);
                    if (mSilentMonitorTags.Contains(agentId))
                    {
                        mSilentMonitorTags.Remove(agentId);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Info, "Tagging agent [{0}] for silent monitor at level [{1}]", agentId, level);
                    mSilentMonitorTags.Add(agentId);
                }
            }
            else
            {
                Logger.Log(this, Level.Info, "Silent monitor request for agent [{0}] at level [{1}]", agentId, level);
            }
        }

        /// <summary>
        /// Callback that receives the HTTP response of a silent-monitor request. It only logs the
        /// status and does not change the button.
        /// </summary>
        private void UpdateRibbonButtonFromSilentMonitorResult(ToolStripButton item, HttpResponse response)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => UpdateRibbonButtonFromSilentMonitorResult(item, response)));

                return;
            }

            // The status code and text are logged at Warning level whether the request succeeded
            // or not.
            Logger.Log(
                this,
                Level.Warning,
                "Result from silent monitor request: [{0} {1}]",
                response.HttpStatusCode,
                response.StatusText);
        }

        /// <summary>
        /// This will build the grid control menu items made specific for Agent.
        /// </summary>
        private void BuildAgentGridControlMenuItem(object sender, DeviceTypes deviceType, IDictionary<Guid, Guid> aAgentPathQueueAssociation)
        {
            // The as-cast leaves monitor null for any other monitor type. The ?. and == true at
            // the next check then treat that as "cannot change presence" and hide the group
            // button.
            var monitor = sender as Monitor_AgentStateByQueueByTime;
            List<Realtime.Agent> agentRows = DeviceControl.GetAllAgentsForMonitor(sender, deviceType);

            if (monitor?.CanChangePresenceOfAnyAgent() == true)
            {
                MonitorState monitorState = monitor.AgentStateMonitorState;

                // The shared property may be missing and come back null; only a non-null value is
                // converted, otherwise auditor mode is false.
                object isInAuditorMode = monitorState.GetSharedProperty("IsInAuditorMode", true);
                bool isAuditorMode = isInAuditorMode != null && Convert.ToBoolean(isInAuditorMode);

                agentMonitorAgentGroupToolStripButton.Visible = true;
                RegisterRibbonClickHandlerTo(RibbonEventType.Agent, agentMonitorAgentGroupToolStripButton,
                    new DeviceControlClickAdapter(
                        new GridAgentJoinLeaveForQueueControlCommand(agentRows, monitorState.GetSelectedDevices()[0],
                            monitorState.DeviceData, isAuditorMode, monitor)).OnClickHandler);
            }
            else
            {
                agentMonitorAgentGroupToolStripButton.Visible = false;
            }

            // Only voice agents are collected here, and they are used only by the reseize-timer
            // command further down.
            List<Realtime.Agent> voiceAgentRows = GetAllAgentsForMonitorByMediaFamily(sender, MediaFamilyTypes.Voice);

            // The make-busy drop-down is cleared first, so rebuilding for a new selection does not
            // stack duplicate reason items.
            agentMonitorSetMakeBusyToolStripDropDownButton.DropDownItems.Clear();
            ApplicationData.tblConfig_EmployeeDataTable employeeDataTable = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee;
            // Several agent rows can share one employee. Distinct lets each employee ID appear
            // once in the IN filter, and the employee rows found are shared by all employee-level
            // commands below.
            Application.Data.Configuration.ApplicationData.tblConfig_EmployeeRow[] employeeRows = employeeDataTable.SelectIn(employeeDataTable.PkeyColumn, agentRows.Select(agent => agent.EmployeeId).Distinct()).Cast<Application.Data.Configuration.ApplicationData.tblConfig_EmployeeRow>().ToArray();
            // One menu item is added per make-busy reason code, labelled as "Reporting :
            // translated name". Each item carries a command that applies that code to every
            // collected employee.
            foreach (Application.Data.Configuration.ApplicationData.tblConfig_MakeBusyReasonCodeRow makeBusyCodeRow in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().NonSysemMakeBusyCodes())
            {
                agentMonitorSetMakeBusyToolStripDropDownButton.DropDownItems.Add(new ToolStripMenuItem(
                    $"{makeBusyCodeRow.Reporting} : {ResourceUtil.GetTranslatedString(mResources, makeBusyCodeRow.Name)}",
                    null,
                    new DeviceControlClickAdapter(
                        new GridEmployeeSetMakeBusyAllAgentsDeviceControlCommand(employeeRows,
                            makeBusyCodeRow.Pkey)).OnClickHandler));
            }

            RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                agentMonitorRemoveMakeBusyToolStripButton,
                new DeviceControlClickAdapter(
                    new GridAgentRemoveMakeBusyDeviceControlCommand(agentRows)).OnClickHandler);

            // The factory builds one set-DND-on-all-media command per DND code for the collected
            // employees; "agentMonitor" selects which ribbon items receive the menu.
            CreateDndMenuItems(aDndCode => new GridEmployeeSetDndAllMediaDeviceControlCommand(employeeRows, aDndCode.Pkey), "agentMonitor");
            CreateDndMenuItems(aDndCode => new GridEmployeeSetDndAllMediaDeviceControlCommand(employeeRows, aDndCode.Pkey), "agentMonitor");

            RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                agentMonitorCancelWorkTimerToolStripButton,
                new DeviceControlClickAdapter(
                    new GridEmployeeCancelWorkTimerControlCommand(employeeRows,
                        aAgentPathQueueAssociation)).OnClickHandler);

            // The reseize-timer button is wired only when reseize is allowed; otherwise no handler
            // is registered for it here.
            if (DeviceControl.IsReseizeAllowed())
            {
                RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                    mAgentMonitorVoiceCancelReseizeTimerToolStripButton,
                    new DeviceControlClickAdapter(
                        new GridAgentCancelReseizeTimerDeviceControlCommand(voiceAgentRows)).OnClickHandler);
            }

            RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                mAgentMonitorVoiceAgentsLogOffToolStripButton,
                new DeviceControlClickAdapter(
                    new GridEmployeeLogOffAllAgentsDeviceControlCommand(employeeRows)).OnClickHandler);

            RegisterRibbonClickHandlerTo(RibbonEventType.Agent,
                agentMonitorRemoveDoNotDisturbToolStripButton,
                new DeviceControlClickAdapter(
                    new GridEmployeeRemoveDNDDeviceAllMediaControlCommand(employeeRows)).OnClickHandler);
        }

        /// <summary>
        /// Walks the monitor's displayed devices, not only the selected ones, and returns an agent
        /// for each device ID found in tblConfig_Agent whose node type belongs to the requested
        /// media family. IDs with no cached agent row are skipped. aSender must be a MonitorBase or
        /// the cast throws.
        /// </summary>
        private static List<Realtime.Agent> GetAllAgentsForMonitorByMediaFamily(object aSender, MediaFamilyTypes mediaFamily)
        {
            List<Realtime.Agent> lAgentRows = new List<Realtime.Agent>();

            ((MonitorBase)aSender).MonitorController.MonitorState.GetDisplayedDevices().ForEach(devicedata =>
            {
                var lCachedAgentRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(devicedata);
                if (lCachedAgentRow != null && DeviceControl.IsMediaFamily((NodeTypes)lCachedAgentRow.tblEnterpriseConfig_NodeRow.FKNodeType, mediaFamily))
                {
                    lAgentRows.Add(Realtime.Agent.BuildAgent(lCachedAgentRow));
                }
            });

            return lAgentRows;
        }

        /// <summary>
        /// Rebuilds the chat drop-down for the given device type from the menu that the chat
        /// command bar supplies. The group stays hidden unless at least one item is moved in.
        /// </summary>
        private void BuildChatCommands(MonitorBase monitor, DeviceTypes deviceType, Guid deviceId, string extension, sbyte deviceState)
        {
            // Each rebuild starts by clearing and hiding the group for this device type, so stale
            // items from a previous selection never remain.
            switch (deviceType)
            {
                case DeviceTypes.Agent:
                    agentChatToolStripDropDownButton.DropDownItems.Clear();
                    agentChatToolStripEx.Visible = false;
                    break;
                case DeviceTypes.Employee:
                    mEmployeeChatToolStripDrownDownButton.DropDownItems.Clear();
                    mEmployeeChatToolStripEx.Visible = false;
                    break;
                case DeviceTypes.VoiceExtension:
                    mExtensionChatToolStripDropDownButton.DropDownItems.Clear();
                    mExtensionChatToolStripEx.Visible = false;
                    break;
            }

            // Chat items are requested only while the chat command bar's task is active in the
            // shell; otherwise the group simply stays hidden.
            if (ShellController.ShellState.ActiveControlTasks.ContainsKey(mChatClientCommandBarView.Name))
            {
                var lShowContextMenuEventReturnData = new List<ShowContextMenuEventReturnData?>();

                ShowContextMenuEventReturnData? mShowContextMenu = mChatClientCommandBarView.sendMessageFromContextMenu(monitor, deviceType, deviceId, extension, deviceState);
                // A null result means chat has nothing to offer for this device, and the list
                // stays empty.
                if (mShowContextMenu != null) lShowContextMenuEventReturnData.Add(mShowContextMenu);

                // Menu parts are ordered by ContextMenuIndex. Here the list holds at most the
                // single part returned above.
                var mContextMenuParts = new SortedList<int?, ContextMenuStrip>();

                foreach (ShowContextMenuEventReturnData data in lShowContextMenuEventReturnData.Cast<ShowContextMenuEventReturnData>().Where(data => data.ContextMenuPart != null))
                {
                    mContextMenuParts.Add(data.ContextMenuIndex, data.ContextMenuPart);
                }

                foreach (var cm in mContextMenuParts.Values)
                {
                    if (!Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(cm.Items))
                    {
                        // In WinForms, adding a ToolStripItem to another collection takes it out
                        // of its current owner, so each Add shrinks cm.Items. Index 0 is read each
                        // time until the source menu is empty.
                        while (cm.Items.Count > 0)
                        {
                            switch (deviceType)
                            {
                                case DeviceTypes.Agent:
                                    agentChatToolStripDropDownButton.DropDownItems.Add(cm.Items[0]);
                                    agentChatToolStripEx.Visible = true;
                                    break;
                                case DeviceTypes.Employee:
                                    mEmployeeChatToolStripDrownDownButton.DropDownItems.Add(cm.Items[0]);
                                    mEmployeeChatToolStripEx.Visible = true;
                                    break;
                                case DeviceTypes.VoiceExtension:
                                    mExtensionChatToolStripDropDownButton.DropDownItems.Add(cm.Items[0]);
                                    mExtensionChatToolStripEx.Visible = true;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the call-recording drop-down only for agents and voice extensions, from the menu
        /// the monitor supplies. Unlike chat, there is no active-task check.
        /// </summary>
        private void BuildCallRecordingCommands(ACardMonitorBase monitor, DeviceTypes deviceType, Guid deviceId, string extension, sbyte deviceState)
        {
            switch (deviceType)
            {
                case DeviceTypes.Agent:
                    agentCallRecordingToolStripDropDownButton.DropDownItems.Clear();
                    agentCallRecordingToolStripEx.Visible = false;
                    break;
                case DeviceTypes.VoiceExtension:
                    extensionCallRecordingToolStripDropDownButton.DropDownItems.Clear();
                    extensionCallRecordingToolStripEx.Visible = false;
                    break;
            }

            var lShowContextMenuEventReturnData = new List<ShowContextMenuEventReturnData?>();

            ShowContextMenuEventReturnData? mShowContextMenu = monitor.CallRecordingMenuItems(monitor, deviceType, deviceId, extension, deviceState);
            if (mShowContextMenu != null) lShowContextMenuEventReturnData.Add(mShowContextMenu);

            var mContextMenuParts = new SortedList<int?, ContextMenuStrip>();

            foreach (ShowContextMenuEventReturnData data in lShowContextMenuEventReturnData.Cast<ShowContextMenuEventReturnData>().Where(data => data.ContextMenuPart != null))
            {
                mContextMenuParts.Add(data.ContextMenuIndex, data.ContextMenuPart);
            }

            foreach (var cm in mContextMenuParts.Values)
            {
                if (!Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(cm.Items))
                {
                    // The source menu is flattened by one level. The children of each drop-down
                    // item are moved into the ribbon button, and the emptied parent is then
                    // removed, so the loop ends when cm is empty.
                    while (cm.Items.Count > 0)
                    {
                        if (cm.Items[0] is ToolStripDropDownItem)
                        {
                            var ddi = (cm.Items[0] as ToolStripDropDownItem);

                            // The count is taken before the loop because each Add moves a child
                            // out of ddi, which shrinks DropDownItems. That is also why index 0 is
                            // read each time. For example, 3 children give 3 passes, each taking
                            // the next first item.
                            int count = ddi.DropDownItems.Count;
                            for (int idx = 0; idx < count; idx++)
                            {
                                switch (deviceType)
                                {
                                    case DeviceTypes.Agent:
                                        agentCallRecordingToolStripDropDownButton.DropDownItems.Add(ddi.DropDownItems[0]);
                                        agentCallRecordingToolStripEx.Visible = true;
                                        break;
                                    case DeviceTypes.VoiceExtension:
                                        extensionCallRecordingToolStripDropDownButton.DropDownItems.Add(ddi.DropDownItems[0]);
                                        extensionCallRecordingToolStripEx.Visible = true;
                                        break;
                                }
                            }

                            cm.Items.Remove(cm.Items[0]);
                        }
                        else
                        {
                            // Top-level items that have no drop-down are discarded rather than
                            // copied into the ribbon.
                            cm.Items.Remove(cm.Items[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches to the soft phone ribbon tab. When the phone is floated in its own window, the
        /// tab is left unchanged.
        /// </summary>
        private void SoftPhoneCommand_Click(object sender, EventArgs e)
        {
            if (!ShellController.ShellState.FloatPhone)
            {
                ribbonControlAdv1.SelectedTab = softPhoneToolStripTabItem;
            }
        }

        /// <summary>
        /// Attaches the employee-bar handlers to a monitor whose first child control is a
        /// CustomXceedGrid, then builds the employee commands for it.
        /// </summary>
        private void InitializeEmployeeBar(MonitorBase monitor)
        {
            //Add drag/drop and click handling to the employee grid on this monitor.
            if (monitor.Controls[0] is CustomXceedGrid)
            {

                var employeeGrid = monitor.Controls[0] as CustomXceedGrid;

                // The cell handlers can only be attached when a current cell exists. SetupEmployee
                // below runs either way.
                if (employeeGrid.CurrentCell != null)
                {
                    // Removing before adding makes repeated calls idempotent, since -= on an
                    // unattached handler does nothing, so no handler ever fires twice.
                    employeeGrid.CurrentCell.DragDrop -= employeeGrid_DragDrop;
                    employeeGrid.CurrentCell.DragDrop += employeeGrid_DragDrop;
                    employeeGrid.CurrentCell.ValueChanged -= employeeGrid_CurrentCellValueChanged;
                    employeeGrid.CurrentCell.ValueChanged += employeeGrid_CurrentCellValueChanged;
                    employeeGrid.MouseClick -= EmployeeGrid_MouseClick;
                    employeeGrid.MouseClick += EmployeeGrid_MouseClick;
                    monitor.Activated -= EmployeeGrid_Activated;
                    monitor.Activated += EmployeeGrid_Activated;
                    employeeGrid.CurrentCellChanged -= employeeGrid_CurrentCellChanged;
                    employeeGrid.CurrentCellChanged += employeeGrid_CurrentCellChanged;
                }
                SetupEmployee(employeeGrid, monitor);
            }
        }

        /// <summary>
        /// Activating the monitor is treated like a left click with zero coordinates, so the same
        /// click handling rebuilds the bar.
        /// </summary>
        private void EmployeeGrid_Activated(object sender, EventArgs e)
        {
            EmployeeGrid_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// Fires when the selected cell value in the grid changes.
        /// </summary>
        private void employeeGrid_CurrentCellValueChanged(object sender, EventArgs e)
        {
            // Uses the form's active control rather than the sender. Grid-stacking monitors are
            // skipped, so a value change there does not rebuild the employee bar.
            Control stackedItem = GetActiveControl();

            if (stackedItem != null && stackedItem.Controls[0] is CustomXceedGrid && !IsGridStackingMonitor((MonitorBase)stackedItem))
            {
                var employeeGrid = stackedItem.Controls[0] as CustomXceedGrid;
                SetupEmployee(employeeGrid, (MonitorBase)stackedItem);
            }
        }

        /// <summary>
        /// Fires when a drapdrop event is completed during on the specific cell in the employee grid.
        /// </summary>
        private void employeeGrid_DragDrop(object sender, DragEventArgs e)
        {
            // Same rebuild as on a value change, but without the grid-stacking exclusion.
            Control stackedItem = GetActiveControl();

            if (stackedItem != null && stackedItem.Controls[0] is CustomXceedGrid)
            {
                var employeeGrid = stackedItem.Controls[0] as CustomXceedGrid;
                SetupEmployee(employeeGrid, (MonitorBase)stackedItem);
            }
        }

        /// <summary>
        /// Fires when the current cell for the employee grid monitor has changed.
        /// </summary>
        private void employeeGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // The sender must be the grid itself. Its parent may not be a MonitorBase, in which
            // case monitor is null when passed on.
            CustomXceedGrid employeeGrid = (CustomXceedGrid)sender;
            MonitorBase monitor = employeeGrid.Parent as MonitorBase;

            // The cell handlers were bound to the previous cell object, so they are attached again
            // to the new current cell, with the same remove-then-add guard against duplicates.
            if (employeeGrid.CurrentCell != null)
            {
                employeeGrid.CurrentCell.DragDrop -= employeeGrid_DragDrop;
                employeeGrid.CurrentCell.DragDrop += employeeGrid_DragDrop;
                employeeGrid.CurrentCell.ValueChanged -= employeeGrid_CurrentCellValueChanged;
                employeeGrid.CurrentCell.ValueChanged += employeeGrid_CurrentCellValueChanged;
            }
            SetupEmployee(employeeGrid, monitor);
        }
    }
}
