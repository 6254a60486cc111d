/*
 * Builds the employee context ribbon that the Client Shell shows when a Monitor Employees grid
 * cell is selected. SetupEmployee resets the ribbon tab groups and drops earlier click handlers.
 * It then reads the selected EmployeeStateRow and asks EnableDeviceControl which "employee" and
 * "monitor" bar sets may be shown. For the employee bars it resolves an extension and builds
 * device-control, soft phone and chat commands for that one employee. The monitor bars get
 * commands that act on every device the monitor displays. Every handler is registered under
 * RibbonEventType.Employee, and SetContextRibbonBars then applies the final visibility flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using IXVIRA.Instruments.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using Syncfusion.Windows.Forms.Tools;
using Xceed.Grid;
using jaltaRen.Application.Data.Configuration;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using System.Data;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Realtime;
using jaltaRen.Lookup;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration.BusinessObjects.Util;


namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// Portion of SolnoVanForm that defines the ribbon bar on the Client Shell's page when the 
    /// Monitor Employees tab is selected.  
    /// </summary>
    public partial class SolnoVanForm 
    {  

        #region Setup Employee Ribbon

        /// <summary>
        /// Rebuilds the employee ribbon for the grid's current cell and the given monitor. The
        /// flags dictionary from EnableDeviceControl decides which bar sets are populated and is
        /// finally handed to SetContextRibbonBars, so both the "employee" and "monitor" keys must
        /// exist in it. Any exception is logged and the context ribbon is removed.
        /// </summary>
        private void SetupEmployee(CustomXceedGrid grid, MonitorBase monitor)
        {
            try
            {
                ToolStripTabGroup employeeTagGroup = new ToolStripTabGroup();
                ToolStripTabGroup monitorGroup = new ToolStripTabGroup();

                employeeTagGroup.Color = System.Drawing.Color.Yellow;
                employeeTagGroup.Visible = true;

                monitorGroup.Color = System.Drawing.Color.Red;
                monitorGroup.Visible = true;

                // Tab groups are cleared and added again on every call, so groups from an earlier
                // selection do not pile up. The employee group is yellow and the monitor group is
                // red.
                ribbonControlAdv1.TabGroups.Clear();
                ribbonControlAdv1.TabGroups.Add(employeeTagGroup);
                ribbonControlAdv1.TabGroups.Add(monitorGroup);

                // Handlers from the previous selection are dropped before any
                // RegisterRibbonClickHandlerTo call below. Without this, a button could also fire
                // commands built for the previously selected employee.
                UnregisterRibbonEventHandlers();

                clearEventCategory = "employee";

                Dictionary<string, bool> rightClickToSwitchbarsState;

                // A null current cell, or a cell whose value is not an EmployeeStateRow, yields
                // null and leads to the no-selection branch.
                EmployeeStateRow gridData = grid.CurrentCell == null ? null : grid.CurrentCell.Value as EmployeeStateRow;

                // The row must also pass DataSetUtil.IsAccessible before any of its columns are
                // read.
                if (gridData != null && DataSetUtil.IsAccessible(gridData))
                {
                    Guid agentID = gridData.Pkey;

                    // The row's Pkey serves as the device id for device control and for the
                    // tblConfig_Employee lookup in BuildEmployeeDeviceControlMenu.
                    rightClickToSwitchbarsState = EnableDeviceControl(monitor, DeviceTypes.Employee, agentID);

                    string agentExtension;

                    // The extension is resolved in this order. A non-null, non-empty AgentID found
                    // in tblConfig_Agent gives that agent's Reporting value; otherwise the grid
                    // row's Extension is used. For example, an AgentID that is set but not found
                    // still falls back to the row's Extension.
                    if (!gridData.IsAgentIDNull() && gridData.AgentID != Guid.Empty)
                    {
                        tblConfig_AgentRow agentRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(gridData.AgentID);

                        agentExtension = agentRow != null ? agentRow.Reporting : gridData.Extension;
                    }
                    else
                    {
                        agentExtension = gridData.Extension;
                    }

                    // This is the last fallback: when both sources gave null or empty,
                    // DeviceControl derives an extension for the employee device from the monitor.
                    if (string.IsNullOrEmpty(agentExtension)) agentExtension = DeviceControl.GetExtensionForDevice(monitor, DeviceTypes.Employee, agentID, false);

                    // Device-control and soft phone commands, and placing the employee tab in the
                    // yellow group, happen only when the employee bar is enabled. Chat commands
                    // below are built whatever this flag says.
                    if (rightClickToSwitchbarsState["employee"])
                    {
                        BuildEmployeeDeviceControlMenu(monitor, agentID);
                        BuildSoftPhoneCommands(monitor, DeviceTypes.Employee, agentID, agentExtension, gridData.EventState);
                        ribbonControlAdv1.TabGroups.SetTabGroup(employeeEmployeeToolStripTabItem, employeeTagGroup);
                    }

                    BuildChatCommands(monitor, DeviceTypes.Employee, agentID, agentExtension, gridData.EventState);
                }
                else
                {
                    // With no usable selection, device control is queried with Guid.Empty and the
                    // employee flag is forced off, so only the monitor-level bar can be shown.
                    rightClickToSwitchbarsState = EnableDeviceControl(monitor, DeviceTypes.Employee, Guid.Empty);
                    rightClickToSwitchbarsState["employee"] = false;
                }
               
                // Monitor-wide commands act on the monitor's displayed devices rather than the
                // selected row, so they are built after either branch above.
                if (rightClickToSwitchbarsState["monitor"])
                {
                    BuildEmployeeGridControlMenuItem(monitor, monitor.GetAgentPathQueueAssociation());

                    ribbonControlAdv1.TabGroups.SetTabGroup(employeeMonitorToolStripTabItem, monitorGroup);
                }

                // Applies the final flags to the ribbon after all handlers have been registered.
                SetContextRibbonBars("employee", rightClickToSwitchbarsState);
            }
            catch (Exception exc)
            {
                Logger.Log(this, Level.Error, "Error displaying employee ribbon menu:  {0}", exc);

                // Removing the context ribbon on failure means no bar stays visible after a
                // partial build.
                RemoveContextRibbon();
            }
        }

        
        /// <summary>
        /// Looks up the selected id in tblConfig_Employee. If no employee row matches, nothing is
        /// built and the all-media strip keeps its previous state and title. Otherwise the
        /// all-media commands run first, then the voice commands on the same strip.
        /// </summary>
        private void BuildEmployeeDeviceControlMenu(MonitorBase aSender, Guid aDeviceId)
        {           
            // find the employee row
            tblConfig_EmployeeRow employeeRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey(aDeviceId);

            if (employeeRow != null)
            {
                // Populate the ALL Media ribbon command
                BuildEmployeeAllMediaCommands(aSender, employeeRow);

                // Populate the Voice ribbon command
                BuildEmployeeCommands(aSender, employeeRow, MediaFamilyTypes.Voice, mEmployeeEmployeeAllMediaToolStripEx);

                string extension = employeeRow["Reporting"].ToString();

                // The title is EmployeeTitle, a colon and a space, then the employee's Reporting
                // column. A Reporting value of 4021 therefore ends the title with ": 4021".
                mEmployeeEmployeeAllMediaToolStripEx.Text = Winforms.Monitors.Strings.EmployeeTitle + ": " + extension;
            }
        }

        /// <summary>
        /// Voice commands are withheld while any of the employee's agents has a device-control
        /// request pending. In that case the strip passed in is hidden and nothing is built. Here
        /// that strip is the all-media strip, so a pending request hides the all-media buttons as
        /// well.
        /// </summary>
        private void BuildEmployeeCommands(MonitorBase aMonitor, tblConfig_EmployeeRow aEmployeeRow, MediaFamilyTypes aMediaFamily, ToolStripEx toolStripEx)
        {
            var agents = aEmployeeRow.GettblConfig_AgentRows();

            // Any stops at the first agent that has a pending request.
            if (agents.Any(aAgent => RealTimeFactory.GetDeviceControlClient().IsRequestPendingForDevice(aAgent.Pkey)))
            {
                toolStripEx.Visible = false;
                return;
            }

            BuildEmployeeMultimediaCommands(aMonitor, aEmployeeRow, aMediaFamily, toolStripEx);
        }

        private void BuildEmployeeMultimediaCommands(MonitorBase aMonitor, tblConfig_EmployeeRow aEmployeeRow, MediaFamilyTypes aMediaFamily, ToolStripEx toolStripEx)
        {
            var agents = aEmployeeRow.GettblConfig_AgentRows();

            // The strip is made visible first, and ShowContextMenu hides it again when none of the
            // employee's agents has a node type in the requested media family.
            toolStripEx.Visible = true;

            // first see if there's at least one agent of the proper media family showing
            // show buttons if so
            ShowContextMenu(agents.Any(lAgent => DeviceControl.IsMediaFamily((NodeTypes)lAgent.tblEnterpriseConfig_NodeRow.FKNodeType, aMediaFamily)));

            // iterate all the employee's agents
            foreach (tblConfig_AgentRow la in agents.Where(lAgent => DeviceControl.IsMediaFamily((NodeTypes)lAgent.tblEnterpriseConfig_NodeRow.FKNodeType, aMediaFamily)))
            {
                eNODETYPE deviceType = (eNODETYPE)la.tblEnterpriseConfig_NodeRow.FKNodeType;

                // The extension comes from the monitor's device associated with the employee, not
                // from the individual agent, so it is the same on every pass of the loop.
                string agentExtension = DeviceControl.GetExtensionOfAssociatedDevice(aMonitor, aEmployeeRow);

                // we've got an agent of the proper media family and extension
                if (DeviceControl.IsProperMedia(aMediaFamily, deviceType) && !string.IsNullOrEmpty(agentExtension))
                {
                    RegisterRibbonClickHandlerTo(RibbonEventType.Employee, employeeEmployeeVoiceCancelWorkTimerToolStripButton, new DeviceControlClickAdapter(new GridAgentCancelWorkTimerDeviceControlCommand(aEmployeeRow.GettblConfig_AgentRows().Select(Agent.BuildAgent).ToList(),aMonitor.GetAgentPathQueueAssociation(), true)).OnClickHandler);
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows or hides the all media tool strip on the Employee ribbon 
        /// </summary>
        private void ShowContextMenu(bool showButtonGroup)
        {
            mEmployeeEmployeeAllMediaToolStripEx.Visible = showButtonGroup;
        }

        /// <summary>
        /// Wires the all-media strip for one employee: log off, make busy, DND, cancel work timer,
        /// the voice login dropdown and the join/leave group items. Each dropdown is cleared before
        /// it is filled, so items from a previous employee do not remain.
        /// </summary>
        private void BuildEmployeeAllMediaCommands(MonitorBase aMonitor, tblConfig_EmployeeRow anEmployeeRow)
        {
            // The strip is visible only when the employee has at least one agent row.
            mEmployeeEmployeeAllMediaToolStripEx.Visible = anEmployeeRow.GettblConfig_AgentRows().Any();

            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, mEmployeeAllMediaLogOffAllToolStripButton, new DeviceControlClickAdapter(new EmployeeLogOffAllAgentsDeviceControlCommand(anEmployeeRow.Pkey)).OnClickHandler);

            mEmployeeAllMediaSetMakeBusyToolStripButton.DropDownItems.Clear();
            mEmployeeVoiceJoinLeaveAgentGroupToolStripButton.DropDown.Items.Clear();

            // populate the MakeBusy submenu
            foreach (tblConfig_MakeBusyReasonCodeRow code in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().NonSysemMakeBusyCodes())
            {
                // Each non-system make-busy code gets one item labelled "Reporting : translated
                // name". Code 12 with a translated name of Lunch shows "12 : Lunch". Its command
                // sets that code on all of the employee's agents.
                mEmployeeAllMediaSetMakeBusyToolStripButton.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem(string.Format("{0} : {1}", code.Reporting, ResourceUtil.GetTranslatedString(mResources, code.Name)), null, new DeviceControlClickAdapter(new EmployeeSetMakeBusyAllAgentsDeviceControlCommand(anEmployeeRow.Pkey, code.Pkey)).OnClickHandler));
            }

            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, mEmployeeAllMediaRemoveMakeBusyToolStripButton, new DeviceControlClickAdapter(new EmployeeRemoveMakeBusyAllAgentsDeviceControlCommand(anEmployeeRow.Pkey)).OnClickHandler);

            // determine whether there are any multimedia agent devices
            bool shouldShowMultimediaData = anEmployeeRow.GettblConfig_AgentRows().Any(lAgent => lAgent.tblEnterpriseConfig_NodeRow.FKNodeType == 19);

            mEmployeeAllMediaSetDndToolStripButton.DropDownItems.Clear();

            // populate the Dnd submenu
            foreach (tblConfig_DNDReasonCodeRow code in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().DNDReasonCodes())
            {
                // DND items use the same "Reporting : translated name" label as make busy, and
                // each one carries its DND code's Pkey.
                mEmployeeAllMediaSetDndToolStripButton.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem(string.Format("{0} : {1}", code.Reporting, ResourceUtil.GetTranslatedString(mResources, code.Name)), null, new DeviceControlClickAdapter(new EmployeeSetDndAllAgentsDeviceControlCommand(anEmployeeRow.Pkey, code.Pkey, shouldShowMultimediaData)).OnClickHandler));
            }

            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, mEmployeeAllMediaRemoveDndToolStripButton, new DeviceControlClickAdapter(new EmployeeRemoveDndAllAgentsDeviceControlCommand(anEmployeeRow.Pkey)).OnClickHandler);

            var agents = anEmployeeRow.GettblConfig_AgentRows();

            // BuildEmployeeMultimediaCommands runs after this method and may register a grid-style
            // command on this same button for qualifying voice agents.
            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, employeeEmployeeVoiceCancelWorkTimerToolStripButton, new DeviceControlClickAdapter(new EmployeeCancelWorkTimerControlCommand(anEmployeeRow,aMonitor.GetAgentPathQueueAssociation())).OnClickHandler);

            // populate ByExtension control and the &Login submenu
            employeeEmployeeVoiceLogInToolStripDropDownButton.DropDownItems.Clear();

            // Becomes true once any agent is voice media. It then adds the final "by extension"
            // entry and sets the visibility of the login dropdown and the reseize button.
            bool showByExtensionControl = false;

            // build the dropdown menu
            foreach (tblConfig_AgentRow agentRow in agents)
            {
                // Voice agents get a login item labelled with their Reporting value and their
                // state row's FullName. Join/leave entries are checked for every agent, whatever
                // its media.
                eNODETYPE lDeviceType = (eNODETYPE)agentRow.tblEnterpriseConfig_NodeRow.FKNodeType;

                string lExtension = string.Empty;

                if (DeviceControl.IsProperMedia(MediaFamilyTypes.Voice, lDeviceType))
                {
                    DeviceControl.GetExtensionOfAssociatedDevice(aMonitor, anEmployeeRow);

                    ToolStripMenuItem lToggleButton = new System.Windows.Forms.ToolStripMenuItem(string.Format("{0} : {1}", agentRow.Reporting, agentRow.GetStateRow().FullName));

                    showByExtensionControl = true;

                    if (!string.IsNullOrEmpty(lExtension))   // there is an instrument association
                    {
                        RegisterRibbonClickHandlerTo(RibbonEventType.Employee, lToggleButton, new DeviceControlClickAdapter(new EmployeeLogInDeviceControlCommand(anEmployeeRow.Pkey, agentRow.Pkey, lExtension, aMonitor)).OnClickHandler);

                        RegisterRibbonClickHandlerTo(RibbonEventType.Employee, lToggleButton, new DeviceControlClickAdapter(new EmployeeLogInByExtensionDeviceControlCommand(anEmployeeRow.Pkey, aMonitor)).OnClickHandler);

                        if (agentRow.IsExternalHotDeskUserEnabled)
                        {
                            ToolStripMenuItem externalNonRascalMenuItem = new System.Windows.Forms.ToolStripMenuItem(
                                string.Format("{0} : {1} {2}", 
                                agentRow.Reporting,
                                agentRow.GetStateRow().FullName, 
                                DeviceControl.GetAgentExternalDialableString(agentRow)));

                            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, externalNonRascalMenuItem, new DeviceControlClickAdapter(new EmployeeLogInExternalDeviceControlCommand(anEmployeeRow.Pkey, agentRow.Pkey, aMonitor)).OnClickHandler);
                        }

                        if (DeviceControl.IsReseizeAllowed())  // toggle the Cancel Reseize Button 
                        {
                            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, employeeEmployeeVoiceCancelReseizeTimerToolStripButton, new DeviceControlClickAdapter(new EmployeeCancelReseizeTimerDeviceControlCommand(anEmployeeRow.Pkey, MediaFamilyTypes.Voice)).OnClickHandler);
                        }
                    }
                    else
                    {
                        // Without an instrument association, the item starts the by-extension
                        // login for the employee rather than logging in a particular agent.
                        RegisterRibbonClickHandlerTo(RibbonEventType.Employee, lToggleButton, new DeviceControlClickAdapter(new EmployeeLogInByExtensionDeviceControlCommand(anEmployeeRow.Pkey, aMonitor)).OnClickHandler);
                    }

                    // The item is added to the dropdown whichever command was wired to it.
                    employeeEmployeeVoiceLogInToolStripDropDownButton.DropDownItems.Add(lToggleButton);
                }

                MonitorState monitorState = aMonitor.MonitorController.MonitorState;

                // ShouldShowAgentJoinLeave decides per agent, using the DeviceData held in the
                // monitor's state.
                if (DeviceControl.ShouldShowAgentJoinLeave(monitorState.DeviceData,agentRow.Pkey) )
                {
                    // Entry text is "First Last Reporting", and its image is chosen from the
                    // agent's node type.
                    mEmployeeVoiceJoinLeaveAgentGroupToolStripButton.DropDown.Items.Add(new System.Windows.Forms.ToolStripButton(string.Format("{0} {1} {2}", agentRow.FirstName, agentRow.LastName, agentRow.Reporting), jaltaRen.Realtime.DeviceConfigurationHelper.GetMediaServerTypeImage((int)lDeviceType), new DeviceControlClickAdapter(new DeviceJoinLeaveGroupCommand(agentRow.Pkey, lExtension, aMonitor.MonitorController.MonitorState.DeviceData, false, aMonitor)).OnClickHandler));
                }
            }

            if (showByExtensionControl)  // show the by extension option in the menu
            {
                // A single "by extension" item follows the per-agent entries when at least one
                // voice agent was found.
                employeeEmployeeVoiceLogInToolStripDropDownButton.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem(Winforms.Monitors.Strings.ByEntension_Text, null, new DeviceControlClickAdapter(new EmployeeLogInByExtensionDeviceControlCommand(anEmployeeRow.Pkey, aMonitor)).OnClickHandler));
            }

            employeeEmployeeVoiceLogInToolStripDropDownButton.Visible = showByExtensionControl;
            // Cancel reseize is shown only when there is a voice agent and reseize is allowed.
            employeeEmployeeVoiceCancelReseizeTimerToolStripButton.Visible = showByExtensionControl && DeviceControl.IsReseizeAllowed();
        }

        /// <summary>
        /// Builds monitor-wide commands over every device the monitor currently displays. A sender
        /// that is not a MonitorBase, or a monitor state with no DeviceData, leaves those buttons
        /// unwired.
        /// </summary>
        private void BuildEmployeeGridControlMenuItem(object aSender, IDictionary<Guid, Guid> aAgentPathQueueAssociation)
        {
            if (aSender is MonitorBase)
            {
                MonitorBase sender = aSender as MonitorBase;

                IList<Guid> dispDevices = sender.MonitorController.MonitorState.GetDisplayedDevices();
                ApplicationData lData = sender.MonitorController.MonitorState.DeviceData;

                if (lData != null)
                {
                    // The array has one slot per displayed device id, in display order. Ids not
                    // found in tblConfig_Employee leave null entries, which are passed on to the
                    // grid commands as they are. For example, three displayed ids where only the
                    // second is not an employee give {row, null, row}.
                    var lEmpDevices = new tblConfig_EmployeeRow[dispDevices.Count];
                    for (int i = 0; i < lEmpDevices.Length; i++)
                    {
                        lEmpDevices[i] = lData.tblConfig_Employee.FindByPkey(dispDevices[i]);
                    }

                    BuildEmployeeGridCommands(aAgentPathQueueAssociation, lEmpDevices);
                }
            }
        }

        private void BuildEmployeeGridCommands(IDictionary<Guid, Guid> aAgentPathQueueAssociation, tblConfig_EmployeeRow[] aEmployeeRows)
        {
            // Every grid command gets the same array, so each acts on all displayed employees as a
            // group. Voice log off and cancel work timer come first, cancel reseize only when it
            // is allowed, then the all-media log off, DND and make-busy commands.
            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, employeeMonitorVoiceLogOffToolStripButton, new DeviceControlClickAdapter(new GridEmployeeLogOffDeviceControlCommand(aEmployeeRows, MediaFamilyTypes.Voice)).OnClickHandler);

            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, employeeMonitorVoiceCancelWorkTimerToolStripButton, new DeviceControlClickAdapter(new GridEmployeeCancelWorkTimerControlCommand(aEmployeeRows, aAgentPathQueueAssociation)).OnClickHandler);

            // only allow one Reseize Button for all Media types.
            if (DeviceControl.IsReseizeAllowed())  // toggle the Cancel Reseize Button 
            {
                var lCancelVoiceReseize = employeeMonitorVoiceCancelReseizeTimerToolStripButton;

                RegisterRibbonClickHandlerTo(RibbonEventType.Employee, lCancelVoiceReseize, new DeviceControlClickAdapter(new GridEmployeeCancelReseizeTimerDeviceControlCommand(aEmployeeRows, MediaFamilyTypes.Voice)).OnClickHandler);

            }

            // all media 
            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, mEmployeeMonitorAllMediaLogOffToolStripButton, new DeviceControlClickAdapter(new GridEmployeeLogOffAllAgentsDeviceControlCommand(aEmployeeRows)).OnClickHandler);

            mEmployeeMonitorAllMediaSetDndToolStripButton.DropDownItems.Clear();
            // CreateDndMenuItems takes a factory that is called for each DND code. It yields a
            // command for all displayed employees with that code's Pkey, and the dropdown is
            // cleared first so codes are not listed twice.
            CreateDndMenuItems(mEmployeeMonitorAllMediaSetDndToolStripButton, code => new GridEmployeeSetDndAllMediaDeviceControlCommand(aEmployeeRows, code.Pkey));

            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, mEmployeeMonitorAllMediaRemoveDndToolStripButton, new DeviceControlClickAdapter(new GridEmployeeRemoveDNDDeviceAllMediaControlCommand(aEmployeeRows)).OnClickHandler);

            mEmployeeMonitorAllMediaSetMakeBusyToolStripButton.DropDownItems.Clear();
            // Make-busy items are built the same way, with one command per make-busy code covering
            // all displayed employees.
            CreateMakeBusyMenuItems(mEmployeeMonitorAllMediaSetMakeBusyToolStripButton, makeBusyCode => new GridEmployeeSetMakeBusyAllAgentsDeviceControlCommand(aEmployeeRows, makeBusyCode.Pkey));

            RegisterRibbonClickHandlerTo(RibbonEventType.Employee, mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton, new DeviceControlClickAdapter(new GridEmployeeRemoveMakeBusyAllAgentsDeviceControlCommand(aEmployeeRows)).OnClickHandler);
        }

    }
}
