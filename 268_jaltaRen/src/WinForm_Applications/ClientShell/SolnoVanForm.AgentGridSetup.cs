/*
 * Rebuilds the ribbon's agent context tabs in the main client form from whatever agent is selected
 * in the active monitor's grid. Mouse-click, current-cell, cell-value, current-row and drag-drop
 * handlers each find the active monitor and its grid, then call one of two SetupAgent overloads.
 * One overload reads an AgentStateRow from a CustomXceedGrid cell, the other reads the Pkey and
 * Extension cells of a GridControl row. Each overload clears the tab groups, asks
 * EnableDeviceControl which parts may show, and runs BuildAgentCommands and the other builders to
 * register new click handlers. SetContextRibbonBars then applies the resulting visibility, and
 * AllowedToMonitorConversation is a separate static check on the signed-in identity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Forms;

using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client;
using jaltaRen.Realtime;
using jaltaRen.RTStream;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using Microsoft.ApplicationBlocks.UIProcess;
using Newtonsoft.Json.Linq;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xceed.Grid;
using System.Runtime.Versioning;
using System.Resources;


namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// Main Form of the RealTime Client.  This binds all the various tools/components together in one form
    /// </summary>
    public partial class SolnoVanForm :
        WindowsFormRibbonView,
        IDynamicUI
    {
        #region Event Handlers

            /// <summary>
            /// Occurs when the employeeGrid has been clicked
            /// Checks to see if we are stacked or tabbed monitors
            /// (if stacked).  Sets up the ribbon bar with 
            /// content/menu options available to the employee
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void EmployeeGrid_MouseClick( object sender, MouseEventArgs e )
            {
                // The active control is taken to be a monitor whose first child is the grid, so
                // Controls[0] is tested before anything else is read.
                Control lControl = GetActiveControl();
                // Clicks only refresh the ribbon for stacking monitors; in non-stacking monitors
                // the current-cell handlers below track the selection instead.
                if( lControl != null && lControl.Controls[0] is CustomXceedGrid && IsGridStackingMonitor( (MonitorBase)lControl ) )
                {
                    CustomXceedGrid lGridControl = lControl.Controls[0] as CustomXceedGrid;
                    // The grid and monitor go to SetupEmployee, which fills the employee rather
                    // than the agent context.
                    SetupEmployee( lGridControl, (MonitorBase)lControl );
                }
            }

            /// <summary>
            /// Occurs when the agentGrid has been clicked
            /// Checks to see if we are stacked or tabbed monitors
            /// (if stacked).  Sets up the ribbon bar with 
            /// content/menu options available to the agent
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void AgentGrid_MouseClick( object sender, MouseEventArgs e )
            {
                Control lControl = GetActiveControl();
                // This is the same stacking-only gate as the employee click handler, but it is
                // routed to the CustomXceedGrid overload of SetupAgent.
                if( lControl != null && lControl.Controls[0] is CustomXceedGrid && IsGridStackingMonitor( (MonitorBase)lControl ) )
                {
                    CustomXceedGrid lGridControl = lControl.Controls[0] as CustomXceedGrid;
                    SetupAgent( lGridControl, (MonitorBase)lControl );
                }
            }

            /// <summary>
            /// Occurs when the AgentGrid's CurrentCell has been changed
            /// 
            /// This event is a bit of a red herring.  We need to listen to the
            /// CurrentCellValueChanged event because as an employee/agent changes
            /// state, that event will trigger and we would as a result, need to update
            /// the ribbon bar context options.
            /// 
            /// The problem is that when the data grid gets rebuild (regardless of which)
            /// employee/agent has their state change, we miss the event and do not update
            /// the ribbon bar.  To work around that, we will cache off each cell and only
            /// add the event if we are not already subscribed.  This handles the case 
            /// where the element, upon rebuild, is a different cell instance.  
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void agentGrid_CurrentCellValueChanged( object sender, EventArgs e )
            {
                Control lControl = GetActiveControl();
                // This is the reverse of the click handlers' test, so value changes only refresh
                // the ribbon in non-stacking monitors, where the current cell follows the
                // selection. An agent's state change then updates the options without a new click.
                if( lControl != null && lControl.Controls[0] is CustomXceedGrid && !IsGridStackingMonitor( (MonitorBase)lControl ) )
                {
                    CustomXceedGrid lGridControl = lControl.Controls[0] as CustomXceedGrid;
                    SetupAgent( lGridControl, (MonitorBase)lControl );
                }
            }

            /// <summary>
            /// Occurs when an item is dropped onto the AgentGrid.  Takes the newly
            /// available item (drag/drop of monitor item into the agentGridControl),
            /// gets the current cell and sets up the ribbon bar with the context
            /// specific information for the item that was dropped into the grid control
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void agentGrid_DragDrop( object sender, DragEventArgs e )
            {
                Control lControl = GetActiveControl();
                // No stacking test is made here, so a drop refreshes the agent ribbon in either
                // layout.
                if( lControl != null && lControl.Controls[0] is CustomXceedGrid )
                {
                    CustomXceedGrid lGridControl = lControl.Controls[0] as CustomXceedGrid;
                    SetupAgent( lGridControl, (MonitorBase)lControl );
                }
            }

            /// <summary>
            /// Add the CurrentCellValueChanged and DragDrop event handlers so
            /// that we can update the ribbon menu bar with context specific info
            /// when needed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void agentGrid_CurrentCellChanged( object sender, EventArgs e )
            {
                // The sender is cast directly to CustomXceedGrid, and its parent supplies the
                // monitor that is passed on to SetupAgent.
                var lGrid = (CustomXceedGrid)sender;
                var lMonitor = lGrid.Parent as MonitorBase;
                if( !IsGridStackingMonitor( lMonitor ) )
                {
                    if( lGrid.CurrentCell != null )
                    {
                        // Removing before adding keeps one subscription per cell. If the same cell
                        // instance becomes current again, the -= drops the earlier handler so the
                        // += does not stack a second one, which would run SetupAgent twice per
                        // event; removing a handler that is not attached does nothing.
                        lGrid.CurrentCell.DragDrop -= agentGrid_DragDrop;
                        lGrid.CurrentCell.DragDrop += agentGrid_DragDrop;

                        lGrid.CurrentCell.ValueChanged -= agentGrid_CurrentCellValueChanged;
                        lGrid.CurrentCell.ValueChanged += agentGrid_CurrentCellValueChanged;
                    }

                    // This runs even when CurrentCell is null, in which case SetupAgent takes its
                    // no-selection branch with Guid.Empty.
                    SetupAgent( lGrid, lMonitor );
                }
            }

            /// <summary>
            /// Occurs when the AgentGrid's CurrentRow is changed.  CurrentRow
            /// represents the shift history records for an agent.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void agentGrid_CurrentRowChanged( object sender, EventArgs e )
            {
                // The sender is read as a plain GridControl, so the GridControl overload of
                // SetupAgent is chosen below.
                var lGrid = (GridControl)sender;
                // lMonitor is null when the grid's parent is not a Monitor_AgentShift; such a grid
                // never drives the ribbon.
                var lMonitor = lGrid.Parent as Monitor_AgentShift;
                // The active-control check stops row changes in a monitor that is not in front
                // from replacing the ribbon of the monitor the user is working in.
                if( lMonitor != null && GetActiveControl() == lMonitor )
                {
                    SetupAgent( lGrid, lMonitor );
                }
            }

            /// <summary>
            /// Updates the ribbon bars for the CustomXceedGrid
            /// </summary>
            /// <param name="grid"></param>
            /// <param name="monitor"></param>
            private void SetupAgent( CustomXceedGrid grid, MonitorBase monitor )
            {

                // Any exception thrown while building is logged and the context ribbon is removed,
                // so a half-built ribbon is not left in place.
                try
                {

                        // Two new groups are made on each call: the yellow one later receives the
                        // agent control tab and the red one the monitor tab. Clearing TabGroups
                        // first drops the groups made for the previous selection.
                        var setupTabGroup = new ToolStripTabGroup();
                        var monitorTabGroup = new ToolStripTabGroup();

                        setupTabGroup.Color = Color.Yellow;
                        setupTabGroup.Visible = true;

                        monitorTabGroup.Color = Color.Red;
                        monitorTabGroup.Visible = true;

                        ribbonControlAdv1.TabGroups.Clear();
                        ribbonControlAdv1.TabGroups.Add( setupTabGroup );
                        ribbonControlAdv1.TabGroups.Add( monitorTabGroup );

                        // This runs before any Build method registers new handlers through
                        // RegisterRibbonClickHandlerTo.
                        UnregisterRibbonEventHandlers();

                        // The category set here matches the "agent" category passed to
                        // SetContextRibbonBars at the end of the method.
                        clearEventCategory = "agent";

                        Dictionary<string, bool> monitorButtonVisibility;

                        // The cell's Value must be an AgentStateRow. With no current cell or any
                        // other value, cell is null and the Guid.Empty branch runs; a row that
                        // DataSetUtil.IsAccessible rejects takes that branch too.
                        var cell = grid.CurrentCell == null ? null : grid.CurrentCell.Value as ApplicationData.AgentStateRow;
                        if( cell != null && DataSetUtil.IsAccessible( cell ) )
                        {
                            var pkey = cell.Pkey;
                            // The selected pkey is kept in the field mSelectedAgentStateCellPkey,
                            // so it outlives this call.
                            mSelectedAgentStateCellPkey = pkey;
                            // The agent state row and the configured agent row are matched by the
                            // same Pkey.
                            var agentRow = Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey( pkey );
                            monitorButtonVisibility = EnableDeviceControl( monitor, DeviceTypes.Agent, pkey );
                            var ext = cell.Extension;

                            // The extension from the state row is preferred. Only when it is null
                            // or empty is it looked up for this monitor and agent, and whichever
                            // value results is passed to every builder below.
                            if ( string.IsNullOrEmpty( ext ) )
                            {
                                ext = DeviceControl.GetExtensionForDevice( monitor, DeviceTypes.Agent, pkey, false );
                            }

                            // The dictionary from EnableDeviceControl is read by the keys "agent"
                            // and "monitor". A missing key throws KeyNotFoundException, which the
                            // catch below turns into a logged error and a removed context ribbon.
                            if ( monitorButtonVisibility[ "agent" ] )
                            {
                                // The tab caption is Strings.AgentControl with the agent row's
                                // Reporting column filled into its placeholder.
                                agentAgentToolStripEx.Text = string.Format( Strings.AgentControl, agentRow[ "Reporting" ] );
                                BuildAgentCommands( monitor, monitor.GetAgentPathQueueAssociation(), agentRow, ext, monitor.MonitorController.MonitorState.DeviceData );
                                BuildConversationCommands( agentRow, true );
                                // The softphone command, like the other builders, receives ext,
                                // which may hold the looked-up fallback.
                                BuildSoftPhoneCommands( monitor, DeviceTypes.Agent, cell.Pkey, ext, cell.EventState );
                                // Call-recording commands need an ACardMonitorBase; for any other
                                // monitor type that group is hidden instead.
                                if( monitor is ACardMonitorBase )
                                {
                                    BuildCallRecordingCommands( (ACardMonitorBase)monitor, DeviceTypes.Agent, pkey, ext, cell.EventState );
                                }
                                else
                                {
                                    agentCallRecordingToolStripEx.Visible = false;
                                }
                                BuildChatCommands( monitor, DeviceTypes.Agent, agentRow.Pkey, ext, cell.EventState );
                                // The agent tab joins the yellow group only on this path, where
                                // agent visibility is true.
                                ribbonControlAdv1.TabGroups.SetTabGroup( agentAgentToolStripTabItem, setupTabGroup );
                            }

                        }
                        else
                        {
                            // Without an accessible selection, EnableDeviceControl still decides
                            // the monitor part from Guid.Empty. The "agent" key is then forced
                            // false, so the agent tab stays hidden while the monitor tab may still
                            // show.
                            monitorButtonVisibility = EnableDeviceControl( monitor, DeviceTypes.Agent, Guid.Empty );
                            monitorButtonVisibility[ "agent" ] = false;
                        }

                        // The monitor tab is built whether or not an agent was selected, depending
                        // only on the "monitor" flag.
                        if( monitorButtonVisibility[ "monitor" ] )
                        {
                            BuildAgentGridControlMenuItem( monitor, DeviceTypes.Agent, monitor.GetAgentPathQueueAssociation() );
                            ribbonControlAdv1.TabGroups.SetTabGroup( agentMonitorToolStripTabItem, monitorTabGroup );
                        }

                    // Visibility is applied last, after every builder has run, using the same
                    // dictionary that steered the branches above.
                    SetContextRibbonBars( "agent", monitorButtonVisibility );
                }
                catch( Exception e )
                {
                    Logger.Log( this, Level.Error, "Error displaying agent ribbon menu:  {0}", e );
                    RemoveContextRibbon();
                }
            }

            /// <summary>
            /// Updates the ribbon bars for the GridControl
            /// </summary>
            /// <param name="grid"></param>
            /// <param name="monitor"></param>
            private void SetupAgent( GridControl grid, MonitorBase monitor )
            {
                // This mirrors the CustomXceedGrid overload step for step; only the source of
                // pkey, extension and event state differs.
                try
                {
                    var setupTabGroup = new ToolStripTabGroup();
                    var monitorTabGroup = new ToolStripTabGroup();

                    setupTabGroup.Color = Color.Yellow;
                    setupTabGroup.Visible = true;

                    monitorTabGroup.Color = Color.Red;
                    monitorTabGroup.Visible = true;

                    ribbonControlAdv1.TabGroups.Clear();
                    ribbonControlAdv1.TabGroups.Add( setupTabGroup );
                    ribbonControlAdv1.TabGroups.Add( monitorTabGroup );

                    UnregisterRibbonEventHandlers();

                    clearEventCategory = "agent";

                    Dictionary<string, bool> monitorButtonVisibility;
                    if( grid.CurrentRow != null )
                    {
                        // The row is cast to DataRow and then to CellRow so that cells can be read
                        // by field name. The "Pkey" cell must hold a Guid and the "Extension" cell
                        // a string, or the casts throw into the catch below.
                        DataRow currentRow = (DataRow)grid.CurrentRow;
                        var pkey = (Guid)((CellRow)currentRow).Cells[ "Pkey" ].Value;
                        // Event state comes from the AgentState table looked up by pkey, not from
                        // a cell value, and it feeds the softphone, call-recording and chat
                        // builders.
                        var agentStateCell = Configuration.App.Configuration.GetApplicationData().AgentState.FindByPkey(pkey);

                        var agentRow = Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey( pkey );
                        monitorButtonVisibility = EnableDeviceControl( monitor, DeviceTypes.Agent, pkey );

                        var ext = (string)((CellRow)currentRow).Cells[ "Extension" ].Value;
                        if( string.IsNullOrEmpty( ext ) )
                        {
                            ext = DeviceControl.GetExtensionForDevice( monitor, DeviceTypes.Agent, pkey, false );
                        }

                        if( monitorButtonVisibility[ "agent" ] )
                        {
                            agentAgentToolStripEx.Text = string.Format( Strings.AgentControl, agentRow[ "Reporting" ] );
                            BuildAgentCommands( monitor, monitor.GetAgentPathQueueAssociation(), agentRow, ext, monitor.MonitorController.MonitorState.DeviceData );
                            BuildConversationCommands( agentRow, true );
                            BuildSoftPhoneCommands( monitor, DeviceTypes.Agent, pkey, ext, agentStateCell.EventState );
                            if( monitor is ACardMonitorBase )
                            {
                                BuildCallRecordingCommands( (ACardMonitorBase)monitor, DeviceTypes.Agent, pkey, ext, agentStateCell.EventState );
                            }
                            else
                            {
                                agentCallRecordingToolStripEx.Visible = false;
                            }
                            BuildChatCommands( monitor, DeviceTypes.Agent, pkey, ext, agentStateCell.EventState );
                            ribbonControlAdv1.TabGroups.SetTabGroup( agentAgentToolStripTabItem, setupTabGroup );
                        }
                    }
                    else
                    {
                        monitorButtonVisibility = EnableDeviceControl( monitor, DeviceTypes.Agent, Guid.Empty );
                        monitorButtonVisibility[ "agent" ] = false;
                    }

                    if( monitorButtonVisibility[ "monitor" ] )
                    {
                        BuildAgentGridControlMenuItem( monitor, DeviceTypes.Agent, monitor.GetAgentPathQueueAssociation() );
                        ribbonControlAdv1.TabGroups.SetTabGroup( agentMonitorToolStripTabItem, monitorTabGroup );
                    }

                    SetContextRibbonBars( "agent", monitorButtonVisibility );
                }
                catch( Exception e )
                {
                    Logger.Log( this, Level.Error, "Error displaying agent ribbon menu:  {0}", e );
                    RemoveContextRibbon();
                }
            }
        #endregion


        /// <summary>
        /// Fills the agent control tab for one agent row, registering every handler under
        /// RibbonEventType.Agent and wrapping each command in a DeviceControlClickAdapter. The
        /// agent node's FKNodeType picks the login options, and the remaining groups (do not
        /// disturb, log off, join or leave, make busy, work and reseize timers) are set up
        /// afterwards.
        /// </summary>
        private void BuildAgentCommands( MonitorBase monitor, IDictionary<Guid, Guid> agentPathQueueAssociation, ApplicationData.tblConfig_AgentRow aAgentRow, string aExtension, ApplicationData aDeviceData )
            {
                var lNodeType = aAgentRow.tblEnterpriseConfig_NodeRow.FKNodeType;
                var lMonitorState = monitor.MonitorController.MonitorState;
                // The shared property "IsInAuditorMode" is turned into a bool: a null value gives
                // false, and otherwise Convert.ToBoolean decides. The resulting flag is passed
                // into the login and join/leave commands.
                var lIs401Audit = lMonitorState.GetSharedProperty( "IsInAuditorMode", true );
                var lIsAuditing = lIs401Audit != null && Convert.ToBoolean( lIs401Audit );

                // The dropdown is emptied on every call because the branches below append items to
                // it for the newly selected agent.
                mAgentVoiceAgentLogInDropDownToolStripButton.DropDownItems.Clear();
                mAgentVoiceAgentLogInDropDownToolStripButton.Enabled = true;
                // For an AgentPbx node the button acts as a single action with no dropdown arrow.
                // It logs in the first associated agent, passing that agent's Reporting value
                // where the other branches pass an extension.
                if ( lNodeType == (int)NodeTypes.AgentPbx )
                {
                    mAgentVoiceAgentLogInDropDownToolStripButton.Enabled = true;
                    var agents = DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice( DeviceTypes.Agent, aAgentRow.Pkey, false );
                    if( agents.Any() )
                    {
                        var agent = agents[ 0 ];
                        var reporting = agent.Reporting;
                        mAgentVoiceAgentLogInDropDownToolStripButton.ShowDropDownArrow = false;
                        RegisterRibbonClickHandlerTo( RibbonEventType.Agent, mAgentVoiceAgentLogInDropDownToolStripButton, new DeviceControlClickAdapter( new DeviceLogInDeviceControlCommand( agent.Pkey, reporting, aDeviceData, monitor, lIsAuditing ) ).OnClickHandler );
                    }
                    else
                    {
                        // If no agent is associated, the login button is disabled instead.
                        mAgentVoiceAgentLogInDropDownToolStripButton.Enabled = false;
                    }
                }
                else if ( DeviceControl.IsMediaFamily( (NodeTypes)lNodeType, MediaFamilyTypes.Voice ) )
                {
                    // For voice-family nodes, one menu item is added per associated agent. Its
                    // text is the agent's Reporting value and LastFirstName joined by " : ", for
                    // example Reporting 1001 gives "1001 : " followed by the name.
                    var agents = DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice( DeviceTypes.Agent, aAgentRow.Pkey, true );

                    foreach( var agent in agents )
                    {
                        mAgentVoiceAgentLogInDropDownToolStripButton.Visible = true;
                        var ext = DeviceControl.GetExtensionForDevice( monitor, DeviceTypes.Agent, agent.Pkey, false );
                        mAgentVoiceAgentLogInDropDownToolStripButton.ShowDropDownArrow = true;

                        var menuItem = new ToolStripMenuItem
                            {
                                Text = string.Format( "{0} : {1}", agent.Reporting, agent.LastFirstName )
                            };

                        ToolStripMenuItem menuItem2 = null;
                        // With an extension, the item logs in on that extension, and an external
                        // login item is added when IsExternalHotDeskUserEnabled is set. Without an
                        // extension but with a voice node, the item uses the by-extension login
                        // command; in any other case the item is added with no handler.
                        if( !string.IsNullOrEmpty( ext ) )
                        {
                            RegisterRibbonClickHandlerTo( RibbonEventType.Agent, menuItem, new DeviceControlClickAdapter( new DeviceLogInDeviceControlCommand( agent.Pkey, ext, aDeviceData, monitor, lIsAuditing ) ).OnClickHandler );

                            if( aAgentRow.IsExternalHotDeskUserEnabled )
                            {
                                menuItem2 = new ToolStripMenuItem { Text = DeviceControl.FormatExternalAgentLoginString( agent, aDeviceData ) };
                                RegisterRibbonClickHandlerTo( RibbonEventType.Agent, menuItem2, new DeviceControlClickAdapter( new DeviceExternalLogInDeviceControlCommand( agent.Pkey, aDeviceData, monitor, lIsAuditing ) ).OnClickHandler );
                            }
                        }
                        else if( DeviceControl.IsVoiceMediaFamily( (NodeTypes)lNodeType ) )
                        {
                            RegisterRibbonClickHandlerTo( RibbonEventType.Agent, menuItem, new DeviceControlClickAdapter( new DeviceLogInByExtensionDeviceControlCommand( agent.Pkey, aDeviceData, monitor, lIsAuditing, false ) ).OnClickHandler );
                        }

                        // The agent item is always added, and the external item, when one was
                        // made, is placed right after it.
                        mAgentVoiceAgentLogInDropDownToolStripButton.DropDownItems.Add( menuItem );

                        if( menuItem2 != null )
                        {
                            mAgentVoiceAgentLogInDropDownToolStripButton.DropDownItems.Add( menuItem2 );
                        }
                    }   
                }

                // Removing do-not-disturb acts on the employee that owns this agent row.
                RegisterRibbonClickHandlerTo( RibbonEventType.Agent, agentAgentRemoveDoNotDisturbToolStripButton, new DeviceControlClickAdapter( new EmployeeRemoveAllDndDeviceControlCommand( aAgentRow.tblConfig_EmployeeRow.Pkey ) ).OnClickHandler );

                // The login button's final visibility is set here from IsVoiceMediaFamily, which
                // overrides anything the branches above set.
                if ( DeviceControl.IsVoiceMediaFamily( (NodeTypes)lNodeType ) )
                {
                    mAgentVoiceAgentLogInDropDownToolStripButton.Visible = true;

                    // Node type value 16 adds one more by-extension login item, this time for the
                    // agent row itself rather than an associated agent.
                    if( lNodeType == 16 )
                    {
                        var menuItem = new ToolStripMenuItem
                            {
                                Text = Winforms.Monitors.Strings.ByEntension_Text
                            };

                        mAgentVoiceAgentLogInDropDownToolStripButton.DropDownItems.Add( menuItem );
                        RegisterRibbonClickHandlerTo( RibbonEventType.Agent, menuItem, new DeviceControlClickAdapter( new DeviceLogInByExtensionDeviceControlCommand( aAgentRow.Pkey, aDeviceData, monitor, lIsAuditing, false ) ).OnClickHandler );
                    }
                }
                else
                {
                    mAgentVoiceAgentLogInDropDownToolStripButton.Visible = false;
                }

                var lEmployeeRow = aAgentRow.tblConfig_EmployeeRow;
                // Log off uses the employee's Pkey, so the command covers the employee's agents
                // rather than just this row.
                RegisterRibbonClickHandlerTo( RibbonEventType.Agent, mAgentVoiceAgentLogOffToolStripButton, new DeviceControlClickAdapter( new EmployeeLogOffAllAgentsDeviceControlCommand( lEmployeeRow.Pkey ) ).OnClickHandler );

                // The join/leave group button shows only when ShouldShowAgentJoinLeave holds for
                // this device data and agent; otherwise it is hidden with no handler.
                if ( DeviceControl.ShouldShowAgentJoinLeave( aDeviceData, aAgentRow.Pkey ) )
                {
                    agentAgentGroupToolStripButton.Visible = true;
                    RegisterRibbonClickHandlerTo( RibbonEventType.Agent, agentAgentGroupToolStripButton, new DeviceControlClickAdapter( new DeviceJoinLeaveGroupCommand( aAgentRow.Pkey, aExtension, aDeviceData, lIsAuditing, monitor ) ).OnClickHandler );
                }
                else
                {
                    agentAgentGroupToolStripButton.Visible = false;
                }


                // The make-busy dropdown is rebuilt from NonSysemMakeBusyCodes. Each item reads
                // "Reporting : translated name" and sets that code's Pkey for all of the
                // employee's agents.
                agentAgentSetMakeBusyToolStripDropDownButton.DropDownItems.Clear();
                foreach( var lMakeBusyCode in Configuration.App.Configuration.GetApplicationData().NonSysemMakeBusyCodes() )
                {
                    var menuItem = new ToolStripMenuItem
                        {
                            Text = string.Format( "{0} : {1}", lMakeBusyCode.Reporting, ResourceUtil.GetTranslatedString( mResources, lMakeBusyCode.Name ) )
                        };

                    RegisterRibbonClickHandlerTo( RibbonEventType.Agent, menuItem, new DeviceControlClickAdapter( new EmployeeSetMakeBusyAllAgentsDeviceControlCommand( lEmployeeRow.Pkey, lMakeBusyCode.Pkey ) ).OnClickHandler );
                    agentAgentSetMakeBusyToolStripDropDownButton.DropDownItems.Add( menuItem );
                }

                RegisterRibbonClickHandlerTo( RibbonEventType.Agent, agentAgentRemoveMakeBusyToolStripButton, new DeviceControlClickAdapter( new EmployeeRemoveMakeBusyAllAgentsDeviceControlCommand( lEmployeeRow.Pkey ) ).OnClickHandler );

                // lGetNotes is true only for node type value 19, and it is passed into every
                // do-not-disturb command created below.
                var lGetNotes = (lNodeType == 19);

                agentAgentRemoveDoNotDisturbToolStripButton.Visible = true;
                // The lambda is called once per do-not-disturb code and captures the employee Pkey
                // and lGetNotes; "agentAgent" is passed to CreateDndMenuItems as the second
                // argument.
                CreateDndMenuItems( aDndCode => new EmployeeSetDndAllAgentsDeviceControlCommand( lEmployeeRow.Pkey, aDndCode.Pkey, lGetNotes ), "agentAgent" );

                // Cancel work timer gets the whole employee row along with the agent path-to-queue
                // map that SetupAgent obtained from the monitor.
                RegisterRibbonClickHandlerTo( RibbonEventType.Agent, mAgentMultimediaAgentCancelWorkTimerToolStripButton, new DeviceControlClickAdapter( new EmployeeCancelWorkTimerControlCommand( lEmployeeRow, agentPathQueueAssociation ) ).OnClickHandler );

                // Cancel reseize needs both a voice node and IsReseizeAllowed; otherwise the
                // button is hidden with no handler registered.
                if ( DeviceControl.IsVoice( (NodeTypes)lNodeType ) && DeviceControl.IsReseizeAllowed() )
                {
                    mAgentVoiceAgentCancelReseizeTimerToolStripButton.Visible = true;
                    RegisterRibbonClickHandlerTo( RibbonEventType.Agent, mAgentVoiceAgentCancelReseizeTimerToolStripButton, new DeviceControlClickAdapter( new AgentCancelReseizeTimerDeviceControlCommand( aAgentRow.Pkey, aExtension ) ).OnClickHandler );
                }
                else
                {
                    mAgentVoiceAgentCancelReseizeTimerToolStripButton.Visible = false;
                }
            }

        /// <summary>
        /// Checks to see whether or not we are allowed to monitor the unknown conversation 
        /// based on 
        ///     1. If we are a Supervisor
        ///     2. If the conversationNodeType  is an agent
        ///     3. Whether or not we are logged in as an agent
        /// </summary>
        /// <param name="conversationNodeType"></param>
        /// <returns></returns>
        private static bool AllowedToMonitorConversation( NodeTypes conversationNodeType )
        {
            // This is true only when the identity has a non-null AgentIDs and some configured
            // agent whose Pkey is in that list sits on an AgentPbx node. For example, an identity
            // whose only agent is on a node of another type gives false.
            var isLoggedInAsAgent = ( Configuration.App.GetIdentity().AgentIDs != null && Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.Any( a => Configuration.App.GetIdentity().AgentIDs.Contains( a.Pkey ) && a.tblEnterpriseConfig_NodeRow.NodeType == NodeTypes.AgentPbx ) );

            // All three conditions must hold: an AgentPbx conversation, EmployeeSupervisorLicense
            // above zero, and an agent login found above. A conversation of any other node type
            // returns false whatever the license.
            return ( ( conversationNodeType == NodeTypes.AgentPbx && Configuration.App.GetIdentity().EmployeeSupervisorLicense > 0 ) && isLoggedInAsAgent );
        }
    }
}
