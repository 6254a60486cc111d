/*
 * Rebuilds the ribbon's context tabs so they match the row selected in an extension or queue
 * monitor grid. InitializeExtensionBar subscribes to grid, current-cell and monitor events. Those
 * handlers, and ExtensionState_ColumnChanged through InitializeExtensionBar, lead to
 * SetupExtension. SetupExtension reads the current ExtensionStateRow and passes its key, reporting
 * number, state and agent to SetupExtensionRibbonControls. That method asks EnableDeviceControl
 * for a dictionary of "extension", "agent" and "monitor" flags and then fills tab groups and
 * command handlers on ribbonControlAdv1. Queue-now monitors follow the same pattern through
 * InitializeMonitorQueueNow and SetupMonitorQueueNow. The ribbon's tab groups and the
 * clearEventCategory field are shared state that each rebuild overwrites.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using jaltaRen.Realtime;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.Framework.Common;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using Syncfusion.Shared;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.Framework;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.CCS;
using jaltaRen.ApplicationBlocksExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Syncfusion.WinForms.Controls;
using jaltaRen.WinForms.Controls;

namespace jaltaRen.WinForm_Applications.ClientShell {
    public partial class SolnoVanForm : Microsoft.ApplicationBlocks.UIProcess.WindowsFormRibbonView, jaltaRen.ApplicationBlockExtensions.UIProcess.IDynamicUI
    {


        /// <summary>
        /// Only the monitor's first child control is inspected, and Controls[0] is read without a
        /// count check, so the monitor must already hold its grid. CustomXceedGrid is tested before
        /// the plain GridControl branch because it is also passed on as a GridControl. Only that
        /// branch gets the per-cell DragDrop and ValueChanged hooks.
        /// </summary>
        private void InitializeExtensionBar(MonitorBase monitor)
        {
            if (monitor.Controls[0] is CustomXceedGrid)
            {
                CustomXceedGrid grid = monitor.Controls[0] as CustomXceedGrid;
                // Only the cell that is current at this moment is hooked.
                // extensionGrid_CurrentCellChanged re-hooks each new current cell when the
                // selection moves.
                if (grid.CurrentCell != null)
                {
                    // Every subscription removes the handler before adding it. This method runs
                    // again on FKAgent changes, and the removal keeps exactly one subscription.
                    // Without it, SetupExtension would run several times per event. Delegates
                    // compare by target and method, so the new delegate instance removes the
                    // earlier one.
                    grid.CurrentCell.DragDrop -= new DragEventHandler(this.extensionGrid_DragDrop);
                    grid.CurrentCell.DragDrop += new DragEventHandler(this.extensionGrid_DragDrop);
                    grid.CurrentCell.ValueChanged -= new EventHandler(this.extensionGrid_CurrentCellValueChanged);
                    grid.CurrentCell.ValueChanged += new EventHandler(this.extensionGrid_CurrentCellValueChanged);
                }
                grid.MouseClick -= new MouseEventHandler(this.ExtensionMonitorClick);
                grid.MouseClick += new MouseEventHandler(this.ExtensionMonitorClick);
                // When the monitor is activated, the sender is the monitor itself.
                // extensionGrid_CurrentCellChanged resolves the grid from the monitor's first
                // child in that case.
                monitor.Activated -= new EventHandler(extensionGrid_CurrentCellChanged);
                monitor.Activated += new EventHandler(extensionGrid_CurrentCellChanged);
                grid.CurrentCellChanged -= new EventHandler(this.extensionGrid_CurrentCellChanged);
                grid.CurrentCellChanged += new EventHandler(this.extensionGrid_CurrentCellChanged);

                this.SetupExtension(grid, monitor);
            }
            else if (monitor.Controls[0] is Xceed.Grid.GridControl)
            {
                Xceed.Grid.GridControl grid = monitor.Controls[0] as Xceed.Grid.GridControl;
                grid.CurrentCellChanged -= new EventHandler(this.extensionGrid_CurrentCellChanged);
                grid.CurrentCellChanged += new EventHandler(this.extensionGrid_CurrentCellChanged);
                grid.MouseClick -= new MouseEventHandler(this.ExtensionMonitorClick);
                grid.MouseClick += new MouseEventHandler(this.ExtensionMonitorClick);
                monitor.Activated -= new EventHandler(extensionGrid_CurrentCellChanged);
                monitor.Activated += new EventHandler(extensionGrid_CurrentCellChanged);

                this.SetupExtension(grid, monitor);
            }
        }

        /// <summary>
        /// Declared with EventArgs, this method still binds to MouseEventHandler through delegate
        /// parameter contravariance. The sender is ignored. The ribbon is rebuilt for whichever
        /// control GetActiveControl returns, and the cast requires that control to be a
        /// MonitorBase.
        /// </summary>
        private void ExtensionMonitorClick(object sender, System.EventArgs e)
        {
            Control monitor = GetActiveControl();

            if (monitor != null && monitor.Controls[0] is Xceed.Grid.GridControl)
            {
                Xceed.Grid.GridControl grid = monitor.Controls[0] as Xceed.Grid.GridControl;
                SetupExtension(grid, (MonitorBase)monitor);
            }
        }


        /// <summary>
        /// Handles FKAgent changes on extension state rows.
        /// 
        /// When the changed row is the current row of the active extension state monitor, the extension ribbon is rebuilt
        /// so that the commands match the new extension/agent association.
        /// </summary>
        private void ExtensionState_ColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            // The event is raised for any extension state row, including rows not shown anywhere.
            // The checks below restrict the rebuild to the row that is current in the active
            // extension state monitor.
            Control lMonitor = GetActiveControl();
            ApplicationData.ExtensionStateRow lExtensionStateRow = args.Row as ApplicationData.ExtensionStateRow;
            jaltaRen.WinForms.Monitors.Monitor_ExtensionStateByPosition lMonitor_ExtensionState = lMonitor as jaltaRen.WinForms.Monitors.Monitor_ExtensionStateByPosition;

            if (lExtensionStateRow != null && lMonitor_ExtensionState != null)
            {
                // Changes to any other column leave the ribbon alone, because only the agent
                // association changes which commands are offered.
                if (args.Column.ColumnName == "FKAgent")
                {
                    Xceed.Grid.GridControl grid = lMonitor_ExtensionState.Controls[0] as Xceed.Grid.GridControl;

                    if (grid != null) {

                        ApplicationData.ExtensionStateRow aExtensionStateRow = (grid.CurrentCell == null) ? null : grid.CurrentCell.Value as ApplicationData.ExtensionStateRow;

                        // Rows are matched by Pkey, not by reference. The grid's current cell
                        // value and the changed row are compared as table rows.
                        if (aExtensionStateRow != null && aExtensionStateRow.Pkey == lExtensionStateRow.Pkey)
                        {
                            // InitializeExtensionBar is called rather than SetupExtension, so
                            // handlers are re-attached as well. The remove-then-add pattern keeps
                            // this from duplicating them.
                            InitializeExtensionBar(lMonitor_ExtensionState);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like the click handler, this one ignores the sender and rebuilds for the active monitor.
        /// A value edited in the current cell can change the row the ribbon is built from.
        /// </summary>
        private void extensionGrid_CurrentCellValueChanged(object sender, System.EventArgs e)
        {
            Control monitor = GetActiveControl();

            if (monitor != null && monitor.Controls[0] is Xceed.Grid.GridControl)
            {
                Xceed.Grid.GridControl grid = monitor.Controls[0] as Xceed.Grid.GridControl;
                SetupExtension(grid, (MonitorBase)monitor);
            }
        }

        /// <summary>
        /// A drop onto the current cell can change its contents, so the ribbon is rebuilt for the
        /// active monitor in the same way.
        /// </summary>
        private void extensionGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Control monitor = GetActiveControl();

            if (monitor != null && monitor.Controls[0] is Xceed.Grid.GridControl)
            {
                Xceed.Grid.GridControl grid = monitor.Controls[0] as Xceed.Grid.GridControl;
                SetupExtension(grid, (MonitorBase)monitor);
            }
        }

        private void extensionGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // The sender is the grid when CurrentCellChanged fires and the MonitorBase when
            // Activated fires. Both resolve to a grid here, and any other sender leaves grid null
            // and does nothing.
            Xceed.Grid.GridControl grid = (sender as Xceed.Grid.GridControl) ?? ((sender is MonitorBase) ? ((MonitorBase)sender).Controls[0] as Xceed.Grid.GridControl : null);

            if (grid != null)
            {
                // The monitor is null when the grid's parent is not a MonitorBase. It is passed on
                // as is.
                MonitorBase monitor = grid.Parent as MonitorBase;

                // The new current cell is hooked here because InitializeExtensionBar only hooked
                // the cell that was current when it ran.
                if (grid is CustomXceedGrid && grid.CurrentCell != null)
                {
                    grid.CurrentCell.DragDrop -= new DragEventHandler(this.extensionGrid_DragDrop);
                    grid.CurrentCell.DragDrop += new DragEventHandler(this.extensionGrid_DragDrop);
                    grid.CurrentCell.ValueChanged -= new EventHandler(this.extensionGrid_CurrentCellValueChanged);
                    grid.CurrentCell.ValueChanged += new EventHandler(this.extensionGrid_CurrentCellValueChanged);
                }
                this.SetupExtension(grid, monitor);
            }
        }

        /// <summary>
        /// Ribbon handlers from the previous selection are unregistered first, before anything else
        /// can fail. clearEventCategory starts as "extension" and may be switched to "agent" by
        /// SetupExtensionRibbonControls. If no usable row is found, the handlers stay unregistered
        /// and no tabs are rebuilt. Any exception is logged and the context ribbon is removed.
        /// </summary>
        private void SetupExtension(Xceed.Grid.GridControl grid, MonitorBase monitor)
        {
            try
            {
                this.UnregisterRibbonEventHandlers();
                this.clearEventCategory = "extension";
                // The current cell's value is expected to be the row itself. A cell holding
                // anything else yields null through the as-cast.
                object eExtensionCurrentCell = (grid.CurrentCell == null) ? null : grid.CurrentCell.Value;
                jaltaRen.Application.Data.Configuration.ApplicationData.ExtensionStateRow eExtensionCurrentCellAs = eExtensionCurrentCell as jaltaRen.Application.Data.Configuration.ApplicationData.ExtensionStateRow;
                // If the monitor is MonitorExtensionNow, then use a different flag for currentcell
                if (monitor is jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorExtensionNow)
                {
                    // For MonitorExtensionNow, the grid's current cell is ignored and the row
                    // comes from the monitor's GetCurrentDeviceState instead.
                    eExtensionCurrentCellAs = ((jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorExtensionNow)
                            monitor).GetCurrentDeviceState();
                }
                    
                // The row must also pass DataSetUtil.IsAccessible before its fields are read.
                if (eExtensionCurrentCellAs != null&& DataSetUtil.IsAccessible(eExtensionCurrentCellAs))
                {
                    // A null FKAgent is passed as Guid.Empty. SetupExtensionRibbonControls then
                    // takes the plain extension path instead of the agent path.
                    this.SetupExtensionRibbonControls(monitor, eExtensionCurrentCellAs.Pkey, eExtensionCurrentCellAs.Reporting, 
                                                            eExtensionCurrentCellAs.EventState, (eExtensionCurrentCellAs.IsFKAgentNull()) ? Guid.Empty : eExtensionCurrentCellAs.FKAgent);
                }

            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error displaying extension ribbon menu:  {0}", e);
                this.RemoveContextRibbon();
            }
        }

        private static bool GridCurrentCellSourceIsAccessible(Xceed.Grid.GridControl grid)
        {
            return (grid.CurrentCell != null && grid.CurrentCell.ParentRow != null && ((Xceed.Grid.DataRow)grid.CurrentCell.ParentRow) != null 
                                             && ((Xceed.Grid.DataRow)grid.CurrentCell.ParentRow).SourceObject != null 
                                             && ((System.Data.DataRowView)((Xceed.Grid.DataRow)grid.CurrentCell.ParentRow).SourceObject).Row != null);
        }

        /// <summary>
        /// The dictionary from EnableDeviceControl is read with the indexer for "extension",
        /// "agent" and "monitor". A missing key throws KeyNotFoundException, which SetupExtension
        /// catches. Example: extentionDeviceId set with agentId empty builds the extension tab. The
        /// same call with agentId set builds the agent tab, because "extension" is forced to false.
        /// An empty extentionDeviceId builds only the monitor tab.
        /// </summary>
        private void SetupExtensionRibbonControls(MonitorBase monitor, Guid extentionDeviceId, string reporting, sbyte state, Guid agentId)
        {
            Dictionary<string, bool> RibbonDictionary;

            if (extentionDeviceId != Guid.Empty)
            {
                // FindByPkey returns null for a key not in configuration. The extensionRow
                // accesses further down would then throw, and SetupExtension's catch handles that.
                ApplicationData.tblConfig_ExtensionRow extensionRow = Configuration.App.Configuration.GetApplicationData().tblConfig_Extension.FindByPkey(extentionDeviceId);

                bool insertNewExtension = false;
                Guid targetDeviceId;

                if (agentId != Guid.Empty)
                {

                    // insertNewExtension marks agent mode. It later chooses the agent monitor tab
                    // over AddExtensionControlsToRibbon.
                    insertNewExtension = true;
                    this.clearEventCategory = "agent";
                    targetDeviceId = agentId;
                    RibbonDictionary = EnableDeviceControl(monitor, DeviceTypes.Agent, targetDeviceId);
                    // Add throws if EnableDeviceControl already returned an "extension" key.
                    // Forcing it to false makes the "agent" branch the one that runs.
                    RibbonDictionary.Add("extension", false);
                }
                else
                {
                    targetDeviceId = extentionDeviceId;
                    RibbonDictionary = EnableDeviceControl(monitor, DeviceTypes.VoiceExtension, targetDeviceId);
                }

                string extNum = reporting;

                // All existing tab groups are cleared before this yellow group is added. Tabs from
                // an earlier selection therefore never remain next to the new device tab.
                ToolStripTabGroup group = new ToolStripTabGroup();
                group.Color = System.Drawing.Color.Yellow;
                group.Visible = true;
                this.ribbonControlAdv1.TabGroups.Clear();
                this.ribbonControlAdv1.TabGroups.Add(group);

                if (RibbonDictionary["extension"])
                {
                    this.extensionExtensionToolStripEx.Text = string.Format(Strings.ExtensionControl, extensionRow["Reporting"]);
                    this.BuildExtensionCommands(extensionRow, extNum, monitor);
                    this.BuildSoftPhoneCommands(monitor, DeviceTypes.VoiceExtension, targetDeviceId, extNum, state);

                    // Call recording commands need an ACardMonitorBase. For any other monitor, the
                    // recording tool strip is hidden so it does not show stale commands.
                    if (monitor is ACardMonitorBase)
                    {
                        this.BuildCallRecordingCommands((ACardMonitorBase)monitor, DeviceTypes.VoiceExtension, targetDeviceId, extNum, state);
                    }
                    else
                    {
                        this.extensionCallRecordingToolStripEx.Visible = false;
                    }

                    this.ribbonControlAdv1.TabGroups.SetTabGroup(this.extensionExtensionToolStripTabItem, group);
                }
                else if (RibbonDictionary["agent"])
                {
                    // targetDeviceId is the agent id in this branch, so the agent row is looked up
                    // by it. A missing row makes the aAgent["Reporting"] read below throw.
                    ApplicationData.tblConfig_AgentRow aAgent = Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(targetDeviceId);
                    this.BuildAgentCommands(monitor, monitor.GetAgentPathQueueAssociation(), aAgent, extNum, monitor.MonitorController.MonitorState.DeviceData);
                    this.BuildSoftPhoneCommands(monitor, DeviceTypes.Agent, targetDeviceId, extNum, state);

                    if (monitor is ACardMonitorBase)
                    {
                        this.BuildCallRecordingCommands((ACardMonitorBase)monitor, DeviceTypes.Agent, targetDeviceId, extNum, state);
                    }
                    else
                    {
                        this.agentCallRecordingToolStripEx.Visible = false;
                    }

                    this.BuildChatCommands(monitor, DeviceTypes.Agent, targetDeviceId, extNum, state);

                    this.agentAgentToolStripEx.Text = string.Format(Strings.AgentControl, aAgent["Reporting"]);
                    this.ribbonControlAdv1.TabGroups.SetTabGroup(this.agentAgentToolStripTabItem, group);

                }

                // In extension mode, the monitor tab gets DND commands for all extensions in the
                // monitor. In agent mode, it gets a separate red group with the agent grid menu
                // item. The non-short-circuit & gives the same result as && for these two bools.
                if (RibbonDictionary["monitor"] && !insertNewExtension)
                {
                    this.AddExtensionControlsToRibbon(monitor);
                }
                else if (RibbonDictionary["monitor"] & insertNewExtension)
                {
                    // Insert the defined commands which will exist in this case regardless of device state
                    ToolStripTabGroup tabGroup1 = new ToolStripTabGroup();
                    tabGroup1.Color = System.Drawing.Color.Red;
                    tabGroup1.Visible = true;
                    this.ribbonControlAdv1.TabGroups.Add(tabGroup1);
                    this.BuildAgentGridControlMenuItem(monitor, DeviceTypes.Agent, monitor.GetAgentPathQueueAssociation());
                    this.ribbonControlAdv1.TabGroups.SetTabGroup(this.agentMonitorToolStripTabItem, tabGroup1);
                }

                // This runs in both modes. When an employee is linked to the extension, chat
                // commands are also built against that employee's id, after any agent chat
                // commands built above.
                ApplicationData.tblConfig_EmployeeExtensionMembersRow employeeExtensionRow =
                    extensionRow.GettblConfig_EmployeeExtensionMembersRows().FirstOrDefault(lExtensionEmployee => (lExtensionEmployee.FKExtension == extensionRow.Pkey));
                if (employeeExtensionRow != null)
                {
                    this.BuildChatCommands(monitor, DeviceTypes.VoiceExtension, employeeExtensionRow.FKEmployee, extNum, state);
                }
            }
            else
            {
                // The indexer assignment adds or overwrites "extension", unlike the Add used in
                // agent mode. No device tab is built, so only the monitor tab can appear.
                RibbonDictionary = EnableDeviceControl(monitor, DeviceTypes.VoiceExtension, Guid.Empty);
                RibbonDictionary["extension"] = false;
                this.CreateExtensionMonitorRibbonTab(monitor, RibbonDictionary);
            }

            // The final flag dictionary decides which context bars are shown under the "extension"
            // category, whichever branch built the tabs.
            this.SetContextRibbonBars("extension", RibbonDictionary);
        }

        /// <summary>
        /// Any monitor that is not a Monitor_ExtensionStateByPosition is cast to
        /// MonitorExtensionNow, and that cast throws for other types. The extension collection is
        /// read once, here. The DND commands act on the rows captured at build time, not on rows
        /// that appear later.
        /// </summary>
        private void AddExtensionControlsToRibbon(MonitorBase monitor)
        {
            var group = new ToolStripTabGroup();
            group.Color = Color.Red;
            group.Visible = true;
            this.ribbonControlAdv1.TabGroups.Add(group);

            DeviceControlClickAdapter resetDndTask;
            Func<ApplicationData.tblConfig_DNDReasonCodeRow, IDeviceControlCommand> setDndCommand;

            if (monitor is Monitor_ExtensionStateByPosition)
            {
                var extensions = DeviceControl.GetAllExtensionStatesForMonitor((Monitor_ExtensionStateByPosition)monitor, DeviceTypes.VoiceExtension);
                // CreateDndMenuItems calls this factory with the chosen reason code row. Each
                // code's command then sets DND on every captured extension with that code's Pkey.
                setDndCommand = aDndCode =>
                       new GridExtensionSetDNDDeviceControlCommand(extensions,
                                                                      aDndCode.Pkey);
                resetDndTask = new DeviceControlClickAdapter(new GridExtensionRemoveDNDDeviceControlCommand(extensions));
            }
            else
            {
                var extensions = DeviceControl.GetAllExtensionNowRowsForMonitor((MonitorExtensionNow)monitor, DeviceTypes.VoiceExtension);
                setDndCommand = aDndCode =>
                       new GridExtensionSetDNDDeviceControlCommand(extensions,
                                                                      aDndCode.Pkey);
                resetDndTask = new DeviceControlClickAdapter(new GridExtensionRemoveDNDDeviceControlCommand(extensions));
            }

            this.CreateDndMenuItems(setDndCommand, "extensionMonitor");
            // The remove-DND button is wired through RegisterRibbonClickHandlerTo under the
            // Extension event type, not with a direct += subscription.
            this.RegisterRibbonClickHandlerTo(RibbonEventType.Extension, this.extensionMonitorRemoveDoNotDisturbToolStripButton, resetDndTask.OnClickHandler);

            this.ribbonControlAdv1.TabGroups.SetTabGroup(this.extensionMonitorToolStripTabItem, group);
        }

        /// <summary>
        /// The red group is added even when the "monitor" flag is false. The monitor tab is
        /// attached to it only when the flag is true. Unlike AddExtensionControlsToRibbon, no
        /// remove-DND button is wired here.
        /// </summary>
        private void CreateExtensionMonitorRibbonTab(MonitorBase monitor, IDictionary<string, bool> RibbonDictionary)
        {
            var group = new ToolStripTabGroup();
            group.Color = Color.Red;
            group.Visible = true;
            this.ribbonControlAdv1.TabGroups.Add(group);

            if (RibbonDictionary["monitor"])
            {
                if (monitor is Monitor_ExtensionStateByPosition)
                {
                    var extensions = DeviceControl.GetAllExtensionStatesForMonitor((Monitor_ExtensionStateByPosition)monitor, DeviceTypes.VoiceExtension);

                    this.CreateDndMenuItems(
                        aDndCode => new GridExtensionSetDNDDeviceControlCommand(extensions, aDndCode.Pkey), "extensionMonitor");
                }
                else
                {
                    var extensions = DeviceControl.GetAllExtensionNowRowsForMonitor((MonitorExtensionNow)monitor, DeviceTypes.VoiceExtension);
                    this.CreateDndMenuItems(
                        aDndCode => new GridExtensionSetDNDDeviceControlCommand(extensions, aDndCode.Pkey), "extensionMonitor");
                }

                this.ribbonControlAdv1.TabGroups.SetTabGroup(this.extensionMonitorToolStripTabItem, group);

            }
        }

        private void BuildExtensionCommands(ApplicationData.tblConfig_ExtensionRow extensionRow, string aExtension, MonitorBase monitor)
        {
            ApplicationData lDeviceData = monitor.MonitorController.MonitorState.DeviceData;
            int nodeType = extensionRow.tblEnterpriseConfig_NodeRow.FKNodeType;

            ApplicationBlocksExtensions.UIProcess.RealTime.MonitorState lMonitorState = monitor.MonitorController.MonitorState;
            // The shared IsInAuditorMode property is converted with Convert.ToBoolean. A null
            // value counts as false and is passed to every login command built below.
            object lAuditorMode = lMonitorState.GetSharedProperty("IsInAuditorMode", true);
            bool IsInAuditorMode = (lAuditorMode != null) ? Convert.ToBoolean(lAuditorMode) : false;

            // The login dropdown is cleared and refilled on every rebuild. Click handlers attached
            // with += therefore stay on the discarded items and do not pile up on new ones.
            this.extensionExtensionLogInToolStripDropDownButton.DropDownItems.Clear();
            foreach (Agent aAgent in DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice(DeviceTypes.VoiceExtension, extensionRow.Pkey, false))
            {
                ToolStripMenuItem aAgentLoginItem = new ToolStripMenuItem()
                                                       {
                                                           Text = string.Format("{0} : {1}", aAgent.Reporting, aAgent.LastFirstName)
                                                       };
                aAgentLoginItem.Click += new DeviceControlClickAdapter(new DeviceLogInDeviceControlCommand(aAgent.Pkey, aExtension, lDeviceData, monitor, IsInAuditorMode)).OnClickHandler;

                this.extensionExtensionLogInToolStripDropDownButton.DropDownItems.Add(aAgentLoginItem);

                // Agents enabled for external hot desking get a second login entry. Its handler is
                // registered through RegisterRibbonClickHandlerTo, unlike the plain login item.
                if (aAgent.IsExternalHotDeskUserEnabled)
                {
                    ToolStripMenuItem aExternalAgentLoginItem = new ToolStripMenuItem() { Text = DeviceControl.FormatExternalAgentLoginString(aAgent, lDeviceData) };

                    this.RegisterRibbonClickHandlerTo(RibbonEventType.Agent, aExternalAgentLoginItem, new DeviceControlClickAdapter(new DeviceExternalLogInDeviceControlCommand(aAgent.Pkey, lDeviceData, monitor, IsInAuditorMode)).OnClickHandler);
                    this.extensionExtensionLogInToolStripDropDownButton.DropDownItems.Add(aExternalAgentLoginItem);
                }
            }

            // The extension's own external login entry is added after all agent entries, so it is
            // always last in the dropdown.
            if (extensionRow.IsExternalHotDeskUserEnabled)
            {
                ToolStripMenuItem aExternalExtensionLoginItem = new ToolStripMenuItem() { Text = DeviceControl.FormatExternalExtensionLoginString(extensionRow, lDeviceData) };
                aExternalExtensionLoginItem.Click += new DeviceControlClickAdapter(new DeviceExternalLogInDeviceControlCommand(extensionRow.Pkey, lDeviceData, monitor, IsInAuditorMode)).OnClickHandler;

                this.extensionExtensionLogInToolStripDropDownButton.DropDownItems.Add(aExternalExtensionLoginItem);
            }

            // With no entries the dropdown is hidden and the panel item gets a 10-pixel top
            // margin. With entries the top margin is zero.
            if (this.extensionExtensionLogInToolStripDropDownButton.DropDownItems.Count > 0)
            {
                this.extensionExtensionLogInToolStripDropDownButton.Visible = true;
                this.extensionExtensionToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            }
            else
            {
                this.extensionExtensionLogInToolStripDropDownButton.Visible = false;
                this.extensionExtensionToolStripPanelItem.Margin = new System.Windows.Forms.Padding(1, 10, 1, 0);
            }
            // getNotes is true only when the extension's node type key equals 19. It is passed to
            // each DND command created for this extension.
            var getNotes = nodeType == 19;
            this.CreateDndMenuItems(aDndCode => new ExtensionSetDNDDeviceControlCommand(extensionRow.Pkey, aDndCode.Pkey, getNotes), "extensionExtension");

            // Removing DND uses an agent command built from the extension's Pkey and reporting
            // number.
            DeviceControlClickAdapter resetDndTask = new DeviceControlClickAdapter(new AgentRemoveDndDeviceControlCommand(extensionRow.Pkey, aExtension));
            this.RegisterRibbonClickHandlerTo(RibbonEventType.Extension, this.extensionExtensionRemoveDoNotDisturbToolStripButton, resetDndTask.OnClickHandler);

            // The ring group join and leave button is wired only when
            // DeviceControl.ShouldShowExtensionJoinLeave allows it for this extension.
            if (DeviceControl.ShouldShowExtensionJoinLeave(lDeviceData, extensionRow.Pkey))
            {
                DeviceControlClickAdapter joinLeaveRingGroup = new DeviceControlClickAdapter(new ExtensionJoinLeaveCommand(extensionRow.Pkey, extensionRow.Reporting, monitor.MonitorController.MonitorState.DeviceData, false, false, monitor));
                this.RegisterRibbonClickHandlerTo(RibbonEventType.Extension, this.mJoinLeaveRingGroup, joinLeaveRingGroup.OnClickHandler);
            }
        }

        /// <summary>
        /// Existing tab groups are cleared and replaced by an orange group holding the monitor
        /// options tab. When the first child is a grid, its row changes and the monitor's
        /// activation are hooked. Otherwise every grid among the direct children is hooked and set
        /// up, but activation is not.
        /// </summary>
        private void InitializeMonitorQueueNow(Monitor_QueueNow monitor)
        {
            ToolStripTabGroup tabGroup1 = new ToolStripTabGroup();
            tabGroup1.Color = Color.Orange;
            tabGroup1.Visible = true;
            this.ribbonControlAdv1.TabGroups.Clear();
            this.ribbonControlAdv1.TabGroups.Add(tabGroup1);
            this.ribbonControlAdv1.TabGroups.SetTabGroup(this.monitorOptionsToolStripTabItem, tabGroup1);

            // CollectionUtil.IsNullOrEmpty guards the Controls[0] read, which the extension path
            // does not check.
            if (!CollectionUtil.IsNullOrEmpty(monitor.Controls) && monitor.Controls[0] is Xceed.Grid.GridControl)
            {
                Xceed.Grid.GridControl grid = monitor.Controls[0] as Xceed.Grid.GridControl;
                grid.CurrentRowChanged -= new EventHandler(queueNowGrid_CurrentRowChanged);
                grid.CurrentRowChanged += new EventHandler(queueNowGrid_CurrentRowChanged);
                monitor.Activated -= new EventHandler(queueNowGrid_CurrentRowChanged);
                monitor.Activated += new EventHandler(queueNowGrid_CurrentRowChanged);

                this.SetupMonitorQueueNow(grid, monitor);

            }
            else
            {
                foreach (Control control in monitor.Controls)
                {
                    if (control is Xceed.Grid.GridControl)
                    {
                        Xceed.Grid.GridControl grid = control as Xceed.Grid.GridControl;

                        grid.CurrentRowChanged -= new EventHandler(queueNowGrid_CurrentRowChanged);
                        grid.CurrentRowChanged += new EventHandler(queueNowGrid_CurrentRowChanged);

                        this.SetupMonitorQueueNow(grid, monitor);
                    }
                }
            }
        }

        /// <summary>
        /// The sender is the grid on CurrentRowChanged or the monitor on Activated. The ribbon is
        /// rebuilt only when that grid's parent is the active control, so a row change in a
        /// background queue monitor does not replace the visible ribbon.
        /// </summary>
        private void queueNowGrid_CurrentRowChanged(object sender, System.EventArgs e)
        {
            Xceed.Grid.GridControl grid = (sender as Xceed.Grid.GridControl) ?? ((sender is jaltaRen.WinForms.Monitors.Monitor_QueueNow) ? ((Control)sender).Controls[0] as Xceed.Grid.GridControl : null);

            if (grid != null && grid.Parent is jaltaRen.WinForms.Monitors.Monitor_QueueNow)
            {
                jaltaRen.WinForms.Monitors.Monitor_QueueNow monitor = grid.Parent as jaltaRen.WinForms.Monitors.Monitor_QueueNow;

                if (GetActiveControl() == monitor)
                {
                    this.SetupMonitorQueueNow(grid, monitor);
                }
            }
        }
    }
}
