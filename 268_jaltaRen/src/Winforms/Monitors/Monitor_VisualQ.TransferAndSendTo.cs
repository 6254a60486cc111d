/*
 * Builds the right-click menus of the visual queue grid and moves queued conversations to an
 * agent, to another open queue, to the logged-in user or to a typed destination. Sending to an
 * available agent runs in stages: TransferToAvailableAgentAsync collects agent states and starts a
 * BackgroundWorker, BackgroundWorkerDoWork waits a configured number of seconds behind a progress
 * dialog, and BackgroundWorkerRunWorkerCompleted filters the states and calls SendToAgent. The
 * menu builders tag their items with the cells of the first selected row, so click handlers can
 * read the row's queue, conversation and media type. Queue destinations come from VisualQState:
 * open monitors whose node type matches the row's media type, excluding the row's own queue.
 */
using DevExpress.Utils;
using jaltaRen.Extensions.PluginFramework;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using jaltaRen.ApplicationBlockExtensions.UIProcess;
    using static jaltaRen.Application.Data.Configuration.ApplicationData;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.CustomControls;
    using jaltaRen.CustomControls.Dialog;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.Lookup;
    using jaltaRen.WinForm_Applications.ClientShell;
    using jaltaRen.WinForm_Applications.ClientShell.Configuration;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.WinForm_Applications.ClientShell.Properties;
    using ContextFunctionalityProvider = jaltaRen.ApplicationBlockExtensions.UIProcess.ContextFunctionalityProvider;

    using NodeTypes = jaltaRen.Lookup.NodeTypes;
    using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;
    using SolnoVanForm = jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
    using DataRow = Xceed.Grid.DataRow;
    using Settings = jaltaRen.WinForm_Applications.ClientShell.Properties.Settings;

    /// <summary>
    /// form that displays a visual queue (shows the current voice/media items being queued for that queue)
    /// </summary>
    public partial class Monitor_VisualQ : MonitorBase
    {
        /// <summary>
        /// Loads the agent states in the background and then offers to send the selected conversation to an available agent.
        /// </summary>
        private void TransferToAvailableAgentAsync()
        {
            // A new worker is made on every call. Cancellation is off, so e.Cancelled in the
            // completed handler is never set by this code.
            var lTransferWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = false
            };
            // DoWork runs on a thread-pool thread. When the worker starts on the UI thread,
            // RunWorkerCompleted is raised back on that thread, which SendToAgent needs because it
            // shows modal dialogs.
            lTransferWorker.DoWork += BackgroundWorkerDoWork;
            lTransferWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;

            // Loads every agent, whatever its media type, and projects only the IDs. The
            // projection is lazy and is evaluated by ToArray on the next line.
            var lAllVocalcastIds = new AgentCollection().Load().Cast<Agent>().Select(aGuid => aGuid.ID);
            // The state collection is the worker's argument. BackgroundWorkerDoWork passes it on
            // unchanged, and the completed handler disposes it.
            IObservableCollection<AgentState> lAllAgentStates = WinForm_Applications.ClientShell.Configuration.App.StateProvider.AgentStatesFor(lAllVocalcastIds.ToArray());
            lTransferWorker.RunWorkerAsync(lAllAgentStates);
        }

        /// <summary>
        /// Shared by both "nobody to send to" cases in SendToAgent: an empty ID list, and a
        /// filtered query that returns no agents.
        /// </summary>
        private static void ShowNoAvailableTransferDialog()
        {
            MessageBox.Show(MonitorResources.NoAvailableRecipients, MonitorResources.NoDestinationAvailiable, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows option to Send to Agent. 
        /// </summary>
        private void SendToAgent(List<object> availableAgents)
        {
            // The empty-list check comes before the selection check, so an empty list shows this
            // message even when no row is selected.
            if (!availableAgents.Any())
            {
                ShowNoAvailableTransferDialog();
            }
            else if (queuedCallsGridControl.SelectedRows.Count > 0)
            {
                // Only the first selected row decides the media filter, even when several rows are
                // selected. TransferSelectedConversations receives just the chosen agent's ID.
                using (var lAgentDialog = new BrowseEntityCollectionDialog(Strings.SelectAgent, Agent.Properties.Reporting.Name, Agent.Properties.Name.Name))
                {
                    SetupTransferToAgentDialog(lAgentDialog);

                    var lSelectedRow = (DataRow)queuedCallsGridControl.SelectedRows[0];
                    var lCells = lSelectedRow.Cells;

                    var lMediaType = (NodeTypes)lCells[colQueueMediaServerType.FieldName].Value;
                    // Wraps the single media type in a list, the value form the equality WhereInfo
                    // is given here.
                    var mediaFilter = new List<object>() { lMediaType }.ToList();

                    // Both filters must match. Example: available IDs {A, B, C} and a Voice row
                    // give only the Voice agents among A, B and C.
                    var lAgentFilters = new List<WhereInfo>
                                            {
                                                new WhereInfo(Agent.Properties.MediaServerType, mediaFilter),
                                                new WhereInfo(Agent.Properties.ID, availableAgents.ToArray().Select(aGuid => aGuid), CriteriaOperator.In),
                                            };
                    lAgentDialog.SetDataSource<AgentCollection, Agent>(Entity<Agent>.New(), lAgentFilters);
                    // Runs the filtered query before the dialog is shown. If it returns nothing,
                    // the same no-recipients message appears instead of an empty dialog.
                    if (lAgentDialog.GroupingFilteredpagedList.DataSource.Load().Any())
                    {
                        // Any result other than OK closes the dialog without a transfer.
                        if (lAgentDialog.ShowDialog() == DialogResult.OK)
                        {
                            var lSelectedAgent = (Agent)lAgentDialog.GetSelectedRecord();

                            TransferSelectedConversations(lSelectedAgent.ID, TransferDestinationType.Agent);
                        }
                    }
                    else
                    {
                        ShowNoAvailableTransferDialog();
                    }
                }
            }
            else
            {
                // Reached when the ID list is non-empty but no row is selected, for example
                // because the selection was cleared while the states were loading.
                MessageBox.Show(MonitorResources.ConversationNoLongerAvailable, MonitorResources.ConversationNoLongerAvailableTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Renames the header of the dialog's first column. It then adds a read-only media server
        /// column whose cells use a lookup cell model registered under cMediaServerLookUp and
        /// filled with every loaded media server. The cell type name set on the column must match
        /// the key used when the model is registered.
        /// </summary>
        private static void SetupTransferToAgentDialog(BrowseEntityCollectionDialog agentDialog)
        {
            agentDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableDescriptor.Columns[0].HeaderText = Agent.Properties.Reporting.FriendlyName;
            var lColumn = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor()
            {
                MappingName = Agent.Properties.MediaServerRefId.Name,
                Name = Agent.Properties.MediaServerRefId.Name,
                HeaderText = Agent.Properties.MediaServerRefId.FriendlyName,
                ReadOnly = true,
                Width = -1
            };
            lColumn.Appearance.AnyRecordFieldCell.CellType = cMediaServerLookUp;
            agentDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableModel.CellModels.Add(cMediaServerLookUp, new EntityLookupCellModel<MediaServerCollection, MediaServerBase>(agentDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableModel, new MediaServerCollection().Load()));
            agentDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableDescriptor.Columns.Add(lColumn);
            agentDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
        }

        /// <summary>
        /// Runs on the worker thread and does no loading of its own. It shows a progress dialog for
        /// the length of the wait, then hides it.
        /// </summary>
        private static void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            using (var lProgress = SolnoVanForm.ShowProgressDialog(Strings.LoadAvailableAgents))
            {
                int lDelay;
                // A missing or non-numeric setting leaves lDelay at 0, so there is no wait. A
                // setting of "5" gives a five-second sleep.
                int.TryParse(Settings.Default.FindAgentStatesTimeout, out lDelay);
                System.Threading.Thread.Sleep(new TimeSpan(0,0,lDelay));
                // The state collection passes through unchanged. Whatever states it holds when the
                // worker finishes are the ones the completed handler filters.
                e.Result = e.Argument;
                SolnoVanForm.HideProgressDialog(lProgress);
            }
        }

        /// <summary>
        /// Agents in Outbound, EXECUTE or INBOUND are excluded, and every other state counts as
        /// available. Example: A Idle, B INBOUND and C Outbound leave only A's ID.
        /// </summary>
        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var lUnqueueableStates = new[] { CurrentState.Outbound, CurrentState.EXECUTE, CurrentState.INBOUND };

            // SendToAgent runs inside this using block and its dialog is modal, so the state
            // collection is disposed only after the dialog has closed.
            using (var agentStates = (IObservableCollection<AgentState>)e.Result)
            {
                // Takes a snapshot with ToSafeList before filtering. The IDs are boxed to object
                // to match SendToAgent's parameter, which feeds the In filter.
                var lSendTos = agentStates.ToSafeList().Where(a => !lUnqueueableStates.Contains(a.CurrentState)).Select(aAgent => aAgent.AgentId).Cast<object>().ToList();
                // The filtering above runs even when the worker failed. In that case no dialog is
                // shown.
                if (!e.Cancelled && e.Error == null)
                {
                    SendToAgent(lSendTos);
                }
            }
        }

        /// <summary>
        /// Reads the first selected row, so a selection is required. It adds one item per matching
        /// open queue, each with the monitor title as text and the queue key as tag for
        /// TransferToQueueClicked.
        /// </summary>
        private void AddTransferToQueueMenuItems(ToolStripMenuItem menuItemSendTo)
        {
            var selectedCells = ((DataRow)queuedCallsGridControl.SelectedRows[0]).Cells;
            var mediaType = (NodeTypes)selectedCells[colQueueMediaServerType.FieldName].Value;
            Guid clickedQueueId = (Guid)selectedCells[colQueue.FieldName].Value;

            // Unlike AddVoiceMenuItems, this does not call UpdateOpenMonitorState first, so it
            // uses the OpenMonitors content as it stands.
            var lOpenAndVoiceQueues = VisualQState.DeviceData.tblConfig_Queue.Where(lQueue => VisualQState.OpenMonitors.ContainsKey(lQueue.Pkey) && lQueue.tblEnterpriseConfig_NodeRow.FKNodeType == (int)mediaType);

            foreach (var lDisplayValues in lOpenAndVoiceQueues.Where(aQueue => aQueue.Pkey != clickedQueueId).Select(lQueueId => new ToolStripMenuItem { Name = lQueueId.Name.ToString(), Text = VisualQState.OpenMonitors[lQueueId.Pkey], Tag = lQueueId.Pkey }))
            {
                lDisplayValues.Click += TransferToQueueClicked;
                menuItemSendTo.DropDownItems.Add(lDisplayValues);
            }
        }

        /// <summary>
        /// Add Send To toolstrip button.
        /// </summary>
        private void AddSendToToolStripButton(ToolStripMenuItem menuItemSendTo)
        {
            // The typed-destination box is offered only for exactly one selected row. It is tagged
            // with that row's cells.
            if (queuedCallsGridControl.SelectedRows.Count == 1)
            {
                var selectedCells = ((DataRow)queuedCallsGridControl.SelectedRows[0]).Cells;
                ToolStripTextBox bxSendToDestination = CreateSendToDestinationToolStripButton();
                bxSendToDestination.Tag = selectedCells;
                menuItemSendTo.DropDownItems.Add(bxSendToDestination);
            }
        }

        /// <summary>
        /// return the selected rows
        /// </summary>
        /// <param name="gridControl">grid control associated with the menu</param>
        /// <returns>list of rows</returns>
        private static List<DataRow> GetRightClickRows(Xceed.Grid.GridControl gridControl)
        {
            // Rules: a right-click on a row that is part of a multi-selection returns every
            // selected row. A click on any other row returns only that row, and a click on
            // anything that is not a data cell returns an empty list.
            var mouseRow = GetMouseSelectedRow(gridControl);
            var lItems = new List<DataRow>();

            if (mouseRow != null)
            {
                // row is selectable so detect if a selected rows is also being clicked WITH multiple selections
                if (gridControl.SelectedRows.Count > 1 && gridControl.SelectedRows.Cast<object>().Any(lRow => lRow == mouseRow))
                {
                    lItems.AddRange(gridControl.SelectedRows.Cast<DataRow>());
                }

                // if no rows added yet then only add the row beeing right clicked on
                if (!lItems.Any())
                {
                    lItems.Add(mouseRow);
                }
            }

            return lItems;
        }

        /// <summary>
        /// Returns the row the mouse is currently over
        /// </summary>
        /// <param name="gridControl">grid control associated with the menu</param>
        /// <returns>row</returns>
        private static DataRow GetMouseSelectedRow(Xceed.Grid.GridControl gridControl)
        {
            // go get the row at the mouse location
            var selectedElement = gridControl.GetVisualGridElementAtPoint(gridControl.PointToClient(Cursor.Position));

            // see if the element is a row (we dont want to see the menu item if the element is something else than a row)
            return !(selectedElement is Xceed.Grid.DataCell) ? null : (DataRow)((Xceed.Grid.DataCell)selectedElement).ParentRow;
        }

        /// <summary>
        /// Checks to see if only voice queues
        /// </summary>
        /// <returns>bool</returns>
        private bool IsSelectingOnlyVoice()
        {
            // The table instance is created only to read the media type column name.
            var lVisualQueueTable = new VisualQueueDataTable();
            var lNodeTypes = new List<NodeTypes>();

            queuedCallsGridControl.SelectedRows.Cast<Xceed.Grid.CellRow>().ForEach(lCellRow =>
            {
                var lMediaOrder = (NodeTypes)lCellRow.Cells[lVisualQueueTable.QueueMediaServerTypeColumn.ColumnName].Value;
                lNodeTypes.Add(lMediaOrder);
            });

            // The Any() check is needed because All returns true on an empty list. Without it, no
            // selection would count as "only voice".
            return lNodeTypes.Any() && lNodeTypes.All(DeviceControl.IsVoiceMediaFamily);
        }

        /// <summary>
        /// Checks to see if only Mcc rows are selected.
        /// </summary>
        /// <returns>bool</returns>
        private bool IsSelectedOnlyMcc()
        {
            // Same column lookup as IsSelectingOnlyVoice, but each media type is tested against
            // DeviceControl.IsMcc.
            var lVisualQueueTable = new VisualQueueDataTable();
            var lNodeTypes = new List<NodeTypes>();

            queuedCallsGridControl.SelectedRows.Cast<Xceed.Grid.CellRow>().ForEach(lCellRow =>
            {
                var lMediaOrder = (NodeTypes)lCellRow.Cells[lVisualQueueTable.QueueMediaServerTypeColumn.ColumnName].Value;
                lNodeTypes.Add(lMediaOrder);
            });

            // As with the voice check, an empty selection returns false.
            return lNodeTypes.Any() && lNodeTypes.All(DeviceControl.IsMcc);
        }

        /// <summary>
        /// Gets called when a voice media conversation has been right clicked
        /// </summary>
        /// <param name="menuStrip">The menu strip.</param>
        private void AddVoiceMenuItems(ContextMenuStrip menuStrip)
        {
            // With no selected row, nothing is added to the menu strip.
            if (queuedCallsGridControl.SelectedRows.Count > 0)
            {
                var lMnuItemDelete = new ToolStripMenuItem { Name = "mnuItemDelete", Text = MonitorResources.DeleteTitle };
                lMnuItemDelete.Click += OnDeleteQueuedMediaClick;
                menuStrip.Items.Add(lMnuItemDelete);

                // Add send to destination button
                ToolStripTextBox mnuItemSendToDestinationTextBox = CreateSendToDestinationToolStripButton();

                // Add send to toolstrip button
                var lMnuItemSendTo = new ToolStripMenuItem { Name = "mnuItemSendTo", Text = MonitorResources.SendTo };
                // The Send To item is placed on the strip first; its drop-down is filled below in
                // a fixed order: destination box, agent, queue, send to me, separator, then open
                // queues.
                menuStrip.Items.Add(lMnuItemSendTo);

                // and add tags to both
                var selectedCells = ((DataRow)queuedCallsGridControl.SelectedRows[0]).Cells;
                // All tags and filters come from the first selected row. The queue cell must hold
                // a Guid for this cast.
                Guid clickedQueueId = (Guid)selectedCells[colQueue.FieldName].Value;
                var conversationId = selectedCells[new VisualQueueDataTable().ConversationIdColumn.ColumnName].Value;
                var lMediaType = (NodeTypes)selectedCells[colQueueMediaServerType.FieldName].Value;
                // The typed-destination box and the items added by the context functionality
                // provider appear only for a single selected row that has a conversation ID. The
                // provider gets the drop-down collection so subscribers can add entries to it.
                if (queuedCallsGridControl.SelectedRows.Count == 1 && conversationId != null)
                {
                    mnuItemSendToDestinationTextBox.Tag = selectedCells;
                    lMnuItemSendTo.DropDownItems.Add(mnuItemSendToDestinationTextBox);
                    ContextFunctionalityProvider.GetInstance().FireShowCallItemContextMenu(this, lMnuItemSendTo.DropDownItems, null, ExternalTransfer, new CallItemEventArgs(clickedQueueId, conversationId.ToString()));
                }

                var lMnuItemSendToAgent = new ToolStripMenuItem { Name = "mnuItemSendToAgent", Text = MonitorResources.Agent };
                lMnuItemSendToAgent.Click += OnSendToAgentClick;
                lMnuItemSendToAgent.Tag = selectedCells;
                lMnuItemSendTo.DropDownItems.Add(lMnuItemSendToAgent);

                var lMnuItemSendToQueue = new ToolStripMenuItem { Name = "mnuItemSendToAgent", Text = MonitorResources.Queue };
                lMnuItemSendToQueue.Click += OnSendToQueueClick;
                lMnuItemSendToQueue.Tag = selectedCells;
                lMnuItemSendTo.DropDownItems.Add(lMnuItemSendToQueue);

                // "Send to me" is left out for rows whose media server type is VISUAL_Q.
                if ((NodeTypes)selectedCells[new VisualQueueDataTable().QueueMediaServerTypeColumn.ColumnName].Value != NodeTypes.VISUAL_Q)
                {
                    var lMnuItemSendToMe = new ToolStripMenuItem { Name = "mnuItemSendToAgent", Text = MonitorResources.SendToMe };
                    lMnuItemSendToMe.Click += OnSendToMeClick;
                    lMnuItemSendToMe.Tag = selectedCells;
                    lMnuItemSendTo.DropDownItems.Add(lMnuItemSendToMe);
                }
                // Refreshes OpenMonitors before it is read below, so the queue list matches the
                // monitors open now.
                VisualQState.UpdateOpenMonitorState();
                var lOpenAndVoiceQueues = VisualQState.DeviceData.tblConfig_Queue.Where(lQueue => VisualQState.OpenMonitors.ContainsKey(lQueue.Pkey) && lQueue.tblEnterpriseConfig_NodeRow.FKNodeType == (int)lMediaType);
                // add this before the send to options
                if (queuedCallsGridControl.SelectedRows.Count == 1)
                {
                    // The separator goes between the fixed items and the queue list only when one
                    // row is selected, after the typed-destination box.
                    lMnuItemSendTo.DropDownItems.Add(new ToolStripSeparator());
                }
                // Excludes the clicked row's own queue. Each item's text comes from OpenMonitors
                // and its tag is the queue key read by TransferToQueueClicked.
                foreach (var lDisplayValues in lOpenAndVoiceQueues.Where(aQueue => aQueue.Pkey != clickedQueueId).Select(lQueueId => new ToolStripMenuItem { Name = lQueueId.Name.ToString(), Text = VisualQState.OpenMonitors[lQueueId.Pkey], Tag = lQueueId.Pkey }))
                {
                    lDisplayValues.Click += TransferToQueueClicked;
                    lMnuItemSendTo.DropDownItems.Add(lDisplayValues);
                }
            }
        }

        /// <summary>
        /// Picks the first agent whose ID belongs to the logged-in identity and whose media server
        /// type is Voice. If there is none, a warning is logged and nothing is transferred.
        /// </summary>
        private void OnSendToMeClick(object sender, EventArgs e)
        {
            var lMeAgent = AgentCollection.GetAll().Cast<Agent>()
                .FirstOrDefault(a => WinForm_Applications.ClientShell.Configuration.App.GetIdentity().AgentIDs.Contains(a.ID) && a.MediaServerType == NodeTypes.Voice);
            if (lMeAgent == null)
            {
                Logger.Log(this, Level.Warn, "Send to me failed because no voice agent is associated to the logged in user");
                return;
            }

            Logger.Log(this, Level.Info, "Sending call from IVQ to me [{0} {1}]", lMeAgent.Name, lMeAgent.ID);

            try
            {
                // The sender is the menu item built in AddVoiceMenuItems, whose tag holds the
                // row's cell list.
                var lTextBox = sender as ToolStripMenuItem;
                if (lTextBox != null)
                {
                    var lRowCells = lTextBox.Tag as Xceed.Grid.Collections.CellList; 
                    // The row is transferred to the agent's ID as a string, with the Agent
                    // destination type.
                    TransferFromRow(lRowCells, lMeAgent.ID.ToString(), TransferDestinationType.Agent);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged with the exception message; the user sees no dialog.
                Logger.Log(this, Level.Error, "Failed to 'Send to me' - {0}", ex.Message);
            }
        }

        /// <summary>
        /// The box shows the destination placeholder in square brackets. Typing and clicking are
        /// handled by OnSendToDestinationKeyDown and OnSendToDestinationClick.
        /// </summary>
        private ToolStripTextBox CreateSendToDestinationToolStripButton()
        {
            var lTextBox = new ToolStripTextBox
            {
                Name = "mnuItemSendToDestination",
                Text = string.Format("[{0}]", Strings.Variable_Destination),
                ToolTipText = Strings.Variable_Destination
            };
            lTextBox.KeyDown += OnSendToDestinationKeyDown;
            lTextBox.Click += OnSendToDestinationClick;
            return lTextBox;
        }

        /// <summary>
        /// Builds a separate menu holding only a Delete item for abandoned calls. The return type
        /// is nullable, but this method always returns a value, ordered with
        /// MenuTypeOrder.eVisualQCommands.
        /// </summary>
        private ShowContextMenuEventReturnData? CreateAbandonedCallsMenuItems()
        {
            var lMenu = new ContextMenuStrip();

            var lMnuItemDelete = new ToolStripMenuItem();
            lMenu.Items.Add(lMnuItemDelete);
            lMnuItemDelete.Name = "mnuItemDelete";
            lMnuItemDelete.Text = MonitorResources.DeleteTitle;
            lMnuItemDelete.Click += OnDeleteAbandonedCallsClick;

            return new ShowContextMenuEventReturnData(lMenu, MenuTypeOrder.eVisualQCommands);
        }
    }
}
