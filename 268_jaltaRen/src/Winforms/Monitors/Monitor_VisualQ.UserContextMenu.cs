/*
 * Handles the visual-queue monitor's user actions: context-menu commands on queued and abandoned
 * conversations, drag-and-drop requeueing between monitors, alarm evaluation on grid rows, column
 * setup and the embedded callback monitor. Most commands read the selected rows of
 * queuedCallsGridControl, look up cells by the column names of the VisualQueue data table, and
 * build QueuedConversation or CallTransfer objects for the controller or batch helpers. Alarm
 * evaluation is skipped while a profile loads and is run over every existing row once
 * OnCccObjectModelLoadedProfile fires. Drag state lives in mMouseLocation and mImageListDrag,
 * shared across the mouse, drag and feedback handlers.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Common;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.VisualQ;
using jaltaRen.WinForms.Monitors.WebBrowser;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;
using DataRow = Xceed.Grid.DataRow;
using Timer = System.Windows.Forms.Timer;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_VisualQ : MonitorBase
    {
        #region Private Methods

        #region User Context Menu

        /// <summary>
        /// Appends a "junk" item whose click asks for confirmation before junking the selected
        /// conversations.
        /// </summary>
        private void AddJunkConversationCommand(ContextMenuStrip menuStrip)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem
            {
                Name = "lMenuItemJunkConversation",
                Text = MonitorResources.JunkConversation,
            };
            // The handler only confirms; the junking itself happens in JunkSelectedConversations.
            menuItem.Click += OnJunkClick;

            menuStrip.Items.Add(menuItem);
        }

        /// <summary>
        /// Appends a preview item; its handler opens a preview of the first selected queued row.
        /// </summary>
        private void AddPreviewCommand(ContextMenuStrip menuStrip)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem
            {
                Name = "lMenuItemPreview",
                Text = MonitorResources.PreviewItem,
            };
            menuItem.Click += OnPreviewClick;

            menuStrip.Items.Add(menuItem);
        }

        /// <summary>
        /// Builds a QueuedConversation from the selection, asks the command manager for a preview
        /// URI for the current employee, and shows it modally in a WebForm.
        /// </summary>
        private void OnPreviewClick(object sender, EventArgs e)
        {
            jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQueueTable = VisualQState.DeviceData.VisualQueue;
            // FirstOrDefault keeps only the first selected row, so with several rows selected only
            // one is previewed; with none the result is null. The subject is taken from the
            // collected-digits column and also becomes the window title.
            jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation conversation = queuedCallsGridControl.SelectedRows
                .Cast<CellRow>()
                .Select(cellRow => new jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation
                {
                    ConversationId = (string)cellRow.Cells[visualQueueTable.ConversationIdColumn.ColumnName].Value,
                    MediaServerType = (NodeTypes)cellRow.Cells[visualQueueTable.QueueMediaServerTypeColumn.ColumnName].Value,
                    Subject = (string)cellRow.Cells[visualQueueTable.CollectedDigitsColumn.ColumnName].Value
                }).FirstOrDefault();

            // With no selection nothing is shown.
            if (conversation != null)
            {
                Uri previewUrl = WinForm_Applications.ClientShell.Configuration.App.CommandManager.GetPreviewUriFor(conversation, WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID, "");
                // ShowDialog blocks until the window closes, and the using block disposes the form
                // afterwards.
                using (WebForm lInformationWebFrom = new WebForm(previewUrl, conversation.Subject))
                {
                    lInformationWebFrom.ShowDialog();

                }
            }
        }

        /// <summary>
        /// Appends the "no reply" item, whose click confirms and then runs NoReplyConversation on
        /// the selection.
        /// </summary>
        private void AddNoReplyCommand(ContextMenuStrip menuStrip)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem
            {
                Name = "lMenuItemReply",
                Text = MonitorResources.NoReply,
            };

            menuStrip.Items.Add(menuItem);
            menuItem.Click += OnNoReplyToEmailOrOpenMedia;
            menuStrip.Items.Add(menuItem);
        }

        /// <summary>
        /// Junks the selection only when the user answers Yes; any other answer leaves everything
        /// unchanged.
        /// </summary>
        private void OnJunkClick(object sender, EventArgs e)
        {
            switch (MessageBox.Show(MonitorResources.JunkConversationConfirm, MonitorResources.ConfirmJunk, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    JunkSelectedConversations();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Same confirm-then-act pattern as OnJunkClick, but for marking the selection as needing
        /// no reply.
        /// </summary>
        private void OnNoReplyToEmailOrOpenMedia(object sender, EventArgs e)
        {
            switch (MessageBox.Show(MonitorResources.NoReplyConversationConfirm, MonitorResources.ConfirmNoReply, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    NoReplyConversation();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Turns each selected queued row into a ConversationKey and then a QueuedConversation
        /// holding only the id and media server type, and hands the whole list to the shared
        /// junk/no-reply batch routine.
        /// </summary>
        private void NoReplyConversation()
        {
            var lSelectedItems = queuedCallsGridControl.SelectedRows.Cast<CellRow>().Select(VisualQState.ConversationKey.Create);

            List<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation> lQueuedConversations =
               lSelectedItems.Select(lCellRow => new jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation
               { ConversationId = lCellRow.ConversationId, MediaServerType = lCellRow.NodeType }).ToList();

            // The same batch routine serves junking; the two boolean flags select which operation
            // runs.
            ProcessJunkOrNoReplyInBatches(lQueuedConversations, true, false);
        }

        /// <summary>
        /// Returns true only when at least one row is selected and every selected row's media
        /// server type is in acceptedNodeTypes. Example: a selection of two rows of one type and
        /// one of another, with only the first type accepted, returns false. An empty selection
        /// also returns false.
        /// </summary>
        private bool IsSelectingOnlyMediaTypes(HashSet<NodeTypes> acceptedNodeTypes)
        {
            // A fresh, empty table is made here only to supply the media-server-type column name
            // for the cell lookup.
            jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQueueTable = new jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable();

            List<NodeTypes> lNodeTypes = new List<NodeTypes>();
            queuedCallsGridControl.SelectedRows.Cast<CellRow>().ForEach(lCellRow =>
            {
                NodeTypes mediatype = (NodeTypes)lCellRow.Cells[visualQueueTable.QueueMediaServerTypeColumn.ColumnName].Value;
                lNodeTypes.Add(mediatype);
            });

            return lNodeTypes.Any() && lNodeTypes.All(acceptedNodeTypes.Contains);
        }
        #endregion

        /// <summary>
        /// Makes the grid use the system menu colours for selected rows instead of its own style.
        /// </summary>
        private static void SetSelectionColors(GridControl grid)
        {
            grid.OverrideUIStyle = true;
            grid.SelectionForeColor = SystemColors.MenuText;
            grid.SelectionBackColor = SystemColors.Menu;
        }

        /// <summary>
        /// Sets the title of each grid column whose FieldName is a key of the map; columns with no
        /// entry keep their current title. If several entries matched, the last would win.
        /// </summary>
        private static void SetupColumnHeadersOn(GridControl grid, IDictionary<string, Tuple<string, string>> columns)
        {
            foreach (Column gridColumn in grid.Columns)
            {
                // Titles come from X of the map. Y holds the tooltip text used in
                // OnMouseEnter.
                foreach (KeyValuePair<string, Tuple<string, string>> pair in columns.Where(pair => gridColumn.FieldName == pair.Key))
                {
                    gridColumn.Title = pair.Value.X;
                }
            }
        }

        /// <summary>
        /// Rebuilds the saved per-column state of both grids from their current columns.
        /// </summary>
        private void PopulateGridStatesFromGrid()
        {
            // The old dictionary is replaced, not cleared, so state for columns no longer present
            // is dropped before ColumnPropertyChanged refills it column by column.
            VisualQState.GridColumnStates = new Dictionary<string, Hashtable>();

            queuedCallsGridControl.Columns.Cast<Column>().ForEach(ColumnPropertyChanged);
            abandonnedCallsGridControl.Columns.Cast<Column>().ForEach(ColumnPropertyChanged);
        }

        /// <summary>
        /// Initializes each alarm in the given collection with this monitor and the main form as
        /// context, then evaluates it against every row already in the grid.
        /// </summary>
        private void InitializeAlarmsFor(Guid alarmCollectionId, GridControl grid)
        {
            Form lForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            // A missing collection gives null and the method does nothing.
            AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[alarmCollectionId];
            if (alarmCollection != null)
            {
                foreach (Alarm alarm in alarmCollection)
                {
                    // These named arguments tell the alarm what to bring to front, which form owns
                    // its notifications, and where its notification variables come from (the
                    // device data).
                    Hashtable args = new Hashtable
                                   {
                                       {"bringToFrontMonitor", this},
                                       {"bringToFrontTarget", lForm},
                                       {"notificationOwner", lForm},
                                       {"notificationVariables", new VariableValueMappings(VisualQState.DeviceData)}
                                   };
                    alarm.Initialize(null, args, mGetPropertyValueDelegate);

                    // During profile loading the per-row evaluation is skipped;
                    // OnCccObjectModelLoadedProfile evaluates the rows once loading finishes.
                    if (!jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
                    {
                        foreach (var lRow in grid.DataRows.Cast<DataRow>())
                        {
                            alarm.EvaluateAndPerform(FindMatchingRow(lRow), lRow, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Embeds a borderless Monitor_CallbackGlobal in the lower panel when the license includes
        /// IVR; otherwise hides that panel.
        /// </summary>
        private void ShowCallbackMonitor()
        {
            if (VisualQState.LicenseInformation.IsLicensedForIVR)
            {
                // TopLevel false lets the form be hosted as a child control, and its devices are
                // the ones this monitor displays.
                callbackMonitor = new Monitor_CallbackGlobal
                {
                    TopLevel = false,
                    FilterType = DeviceFilterType.Queue,
                    Visible = true,
                    FormBorderStyle = FormBorderStyle.None,
                    ShowStatusBar = false,
                    Dock = DockStyle.Fill,
                    DevicesPkey = MonitorController.MonitorState.GetDisplayedDevices(),
                };

                callbackMonitor.Enabled = true;

                splitContainer2.Panel2.Controls.Add(callbackMonitor);
                // Index 0 puts the callback monitor at the front of the panel's z-order.
                splitContainer2.Panel2.Controls.SetChildIndex(callbackMonitor, 0);

                // The navigation task is started before subscribing, so the callback state exists
                // when StateChanged is attached.
                UIPManager.StartNavigationTask("CallbacksGlobalTask", null, callbackMonitor);
                callbackMonitor.CallbackGlobalState.StateChanged += OnVisualQueueCallBackQStateChanged;
            }
            else
            {
                // Without the IVR license the panel is collapsed and callbackMonitor stays unset,
                // which OnVisualQueueCallBackQStateChanged checks.
                splitContainer2.Panel2Collapsed = true;
            }
        }

        /// <summary>
        /// When the embedded callback monitor's state changes, its grid columns are pushed through
        /// ColumnPropertyChanged just like this monitor's own grids.
        /// </summary>
        private void OnVisualQueueCallBackQStateChanged(object sender, StateChangedEventArgs e)
        {
            if (callbackMonitor!=null)
            callbackMonitor.Grid.Columns.Cast<Column>().ForEach(ColumnPropertyChanged);
        }

        /// <summary>
        /// Both delete handlers share the same Yes/No confirmation and differ only in which grid's
        /// selection they delete.
        /// </summary>
        private void OnDeleteQueuedMediaClick(object sender, EventArgs args)
        {
            if (ConfirmDeleteConversations())
            {
                DeleteSelectedQueuedItems();
            }
        }

        private void OnDeleteAbandonedCallsClick(object sender, EventArgs args)
        {
            if (ConfirmDeleteConversations())
            {
                DeleteSelectedAbandonedCalls();
            }
        }

        /// <summary>
        /// Returns true only when the user picks Yes.
        /// </summary>
        private static bool ConfirmDeleteConversations()
        {
            DialogResult lResult = MessageBox.Show(MonitorResources.ConfirmDeleteConversations, MonitorResources.VisualQDelete_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return lResult == DialogResult.Yes;
        }

        private void OnCallBackAbandonedCallClick(object sender, EventArgs args)
        {
            // The count is taken from the abandoned grid's selection, since this command acts
            // on abandoned calls.
            if(abandonnedCallsGridControl.SelectedRows.Count >1)
            {
                MessageBox.Show(MonitorResources.TooManyCallsToCallBack, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CallBackSelectedCall();
        }

        /// <summary>
        /// Clears the extension text box when it is clicked, removing the bracketed placeholder
        /// written by the key handler.
        /// </summary>
        private static void OnSendToDestinationClick(object sender, EventArgs args)
        {
            ToolStripTextBox lTextBox = sender as ToolStripTextBox;
            if (lTextBox != null)
            {
                lTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// On Enter with non-empty text, transfers the single queued row stored in the text box's
        /// Tag to the typed extension, then restores the placeholder and closes the menu.
        /// </summary>
        private void OnSendToDestinationKeyDown(object sender, KeyEventArgs args)
        {
            if (args.KeyCode == Keys.Return)
            {
                ToolStripTextBox lTextBox = sender as ToolStripTextBox;
                if (lTextBox != null && !string.IsNullOrEmpty(lTextBox.Text))
                {
                    // More than one selected conversation is refused with a warning rather than
                    // sending only one of them.
                    if (queuedCallsGridControl.SelectedRows.Count > 1)
                    {
                        MessageBox.Show(MonitorResources.TooManyConversationsToSend, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The row to transfer is the CellList stored in Tag; if Tag holds anything
                        // else, no transfer happens, but the box is still reset and the menu
                        // closed.
                        if (lTextBox.Tag is CellList)
                        {
                            TransferFromRow(lTextBox.Tag as CellList, lTextBox.Text, TransferDestinationType.Extension);
                        }
                    }

                    // The placeholder is reset whether or not a transfer was made.
                    lTextBox.Text = string.Format("[{0}]", MonitorResources.Extension);
                    if (contextMenuStrip != null)
                    {
                        contextMenuStrip.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reads conversation id, queue id and media server type from the row's cells and asks the
        /// controller to requeue that one call to the destination.
        /// </summary>
        private void TransferFromRow(CellList dataCell, string destination, TransferDestinationType transferType)
        {
            jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQueueTable = VisualQState.DeviceData.VisualQueue;
            string conversationId = (string)dataCell[visualQueueTable.ConversationIdColumn.ColumnName].Value;
            Guid queueId = (Guid)dataCell[visualQueueTable.QueueIdColumn.ColumnName].Value;
            NodeTypes type = (NodeTypes)dataCell[visualQueueTable.QueueMediaServerTypeColumn.ColumnName].Value;
            VisualQController.RequeueCall(new CallTransfer { ConversationId = conversationId, FromQueue = queueId, Destination = destination, NodeType = type, DestinationType = transferType });
        }

        /// <summary>
        /// Runs the alarm pass that OnDataViewListChanged and InitializeAlarmsFor skip during
        /// profile load, over both grids' existing rows.
        /// </summary>
        private void OnCccObjectModelLoadedProfile(object sender, EventArgs e)
        {
            // need to process the existing rows so that the alarms can get triggered for existing items.
            AlarmCollection alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[mQueueCallsAlarms];
            if (alarms != null)
            {
                foreach (Alarm alarm in alarms)
                {
                    foreach (var row in queuedCallsGridControl.DataRows.Cast<DataRow>())
                    {
                        alarm.EvaluateAndPerform(FindMatchingRow(row), row, false);
                    }
                }
            }

            alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[mAbandonedCallsAlarms];
            if (alarms != null)
            {
                foreach (Alarm alarm in alarms)
                {
                    foreach (var row in abandonnedCallsGridControl.DataRows.Cast<DataRow>())
                    {
                        alarm.EvaluateAndPerform(FindMatchingRow(row), row, false);
                    }
                }
            }
        }

        /// <summary>
        /// Fits the columns of the grid the context menu was opened on to its width; any source
        /// other than the queued grid resizes the abandoned grid.
        /// </summary>
        private void OnSizeGridToFrameItemClick(object sender, EventArgs args)
        {
            ContextMenuStrip lOwner = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;

            GridColResizer.FitColsToGrid(lOwner.SourceControl == queuedCallsGridControl ? queuedCallsGridControl : abandonnedCallsGridControl);

            // Marking the state dirty lets the new column widths be saved with the monitor state.
            VisualQState.MakeStateDirty();
        }

        #region Drag-n-Drop Events

        /// <summary>
        /// Records where a possible drag starts; when the cursor shows No (set by OnMouseEnter for
        /// rows that are not valid targets), no start point is stored, so no drag can begin.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs args)
        {
            if(Cursor != Cursors.No)
            mMouseLocation = new Point(args.X, args.Y);
        }

        /// <summary>
        /// Clearing the start point on release stops a later move from starting a drag.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs args)
        {
            mMouseLocation = Point.Empty;
        }

        /// <summary>
        /// Starts a drag of the selected queued rows once the pointer has moved more than 3 pixels
        /// on either axis from where the button went down. Example: down at (10,10), move to
        /// (14,11) gives a 4-pixel X shift, so the drag starts.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs args)
        {
            if (mMouseLocation != Point.Empty)
            {
                if (System.Math.Abs(mMouseLocation.X - args.X) > 3 || System.Math.Abs(mMouseLocation.Y - args.Y) > 3)
                {
                    mImageListDrag.StartDrag(0);
                    // DoDragDrop blocks until the drop ends; the payload is the serializable list
                    // of CallTransfer built from the selection.
                    queuedCallsGridControl.DoDragDrop(new DataObject(CreateDataObject()), DragDropEffects.Move);

                    // Resetting the start point keeps later moves within the same press from
                    // starting a second drag.
                    mMouseLocation = Point.Empty;
                }
            }
        }

        /// <summary>
        /// Accepts any drop carrying serializable data as a move and brings this monitor to the
        /// front while hovering.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs args)
        {
            BringToFront();

            if (args.Data.GetDataPresent(DataFormats.Serializable))
            {
                args.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Requeues dropped calls into this monitor, ignoring ones dragged from this same grid.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs args)
        {
            try
            {
                if (args.Data.GetDataPresent(DataFormats.Serializable))
                {
                    List<CallTransfer> callTransfers = args.Data.GetData(DataFormats.Serializable) as List<CallTransfer>;

                    // Transfers whose source grid hash code equals this grid's are removed, so
                    // dropping rows back on their own grid does nothing.
                    callTransfers?.RemoveAll(item => item.SourceQueuedCallsGridControl == queuedCallsGridControl.GetHashCode());

                    if (callTransfers != null && callTransfers.Any())
                    {
                        // If any remaining call has a media type not served by the displayed
                        // queues, the whole drop is refused with a warning.
                        if (CanTransferToMonitor(callTransfers))
                        {
                            VisualQController.RequeueCall(callTransfers);
                        }
                        else
                        {
                            MessageBox.Show(
                                MonitorResources.WarniningDragIncompatible,
                                MonitorResources.WarniningDragIncompatibleTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            finally
            {
                // The drag image is finished in finally so it is cleared even when the drop is
                // ignored or the requeue throws.
                mImageListDrag.CompleteDrag();
            }
        }

        /// <summary>
        /// Dropped calls can be requeued here only when this monitor shows a queue of each call's
        /// media server type: the one RequeueCall then picks for it.
        /// </summary>
        private bool CanTransferToMonitor(IEnumerable<CallTransfer> callTransfers)
        {
            // Checked per transfer: a list with calls of two media types needs displayed queues of
            // both types, otherwise the result is false.
            var displayedQueues = VisualQState.GetDisplayedDevices();
            var queues = VisualQState.DeviceData.tblConfig_Queue.Where(queue => displayedQueues.Contains(queue.Pkey)).ToList();
            return callTransfers.All(transfer => queues.Any(queue => queue.tblEnterpriseConfig_NodeRow.FKNodeType == (int)transfer.NodeType));
        }

        /// <summary>
        /// Hides the drag image while the pointer is outside this monitor; OnDragEnter shows it
        /// again.
        /// </summary>
        private void OnDragLeave(object sender, EventArgs args)
        {
            mImageListDrag.HideDragImage(true);
        }

        private void OnDragEnter(object sender, DragEventArgs args)
        {
            BringToFront();
            mImageListDrag.HideDragImage(false);
        }

        /// <summary>
        /// Keeps the drag image in step with the drop effect: image 1 when a drop is not allowed,
        /// image 0 when it is. A drag showing the wrong image is completed and restarted with the
        /// other one, and the image is then refreshed.
        /// </summary>
        private void OnGiveFeedback(object sender, GiveFeedbackEventArgs args)
        {
            if (args.Effect == DragDropEffects.None)
            {
                if (!mImageListDrag.InDrag)
                {
                    mImageListDrag.StartDrag(1);
                }
                else if (mImageListDrag.DragImageIndex == 0)
                {
                    mImageListDrag.CompleteDrag();
                    mImageListDrag.StartDrag(1);
                }
            }
            else if (!mImageListDrag.InDrag)
            {
                mImageListDrag.StartDrag(0);
            }
            else if (mImageListDrag.DragImageIndex != 0)
            {
                mImageListDrag.CompleteDrag();
                mImageListDrag.StartDrag(0);
            }

            mImageListDrag.DragDrop();
        }

        /// <summary>
        /// Sets the cursor to No over rows whose call state the controller says is not a valid
        /// target, and shows the tooltip text mapped to the hovered cell's field.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs args)
        {
            jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQueueTable = VisualQState.DeviceData.VisualQueue;
            DataCell lCell = (DataCell)sender;
            DataRow lRow = (DataRow)lCell.ParentRow;

            if (((DataRowView)lRow.SourceObject).Row.IsAccessible())
            {
                // The state is read as an int and narrowed to Int16 before the cast to CallState.
                Cursor = VisualQController.IsValidTarget((CallState)Convert.ToInt16((int)lRow.Cells[visualQueueTable.StateColumn.ColumnName].Value))
                    ? Cursors.Default
                    : Cursors.No;

                string tooltip = "";

                // The tooltip is the Y text of the matching map entry; a field with no entry
                // leaves it empty.
                foreach (KeyValuePair<string, Tuple<string, string>> pair in mColumnMap.Where(pair => lCell.FieldName == pair.Key))
                {
                    tooltip = pair.Value.Y;
                }

                // The tooltip is set on the whole queued grid, so it replaces any tip shown for
                // the previous cell.
                toolTip1.SetToolTip(queuedCallsGridControl, tooltip);
            }
        }

        private void OnMouseLeave(object sender, EventArgs args)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Wraps the selected rows' transfers, with no destination yet, in the Serializable format
        /// that OnDragOver and OnDragDrop look for.
        /// </summary>
        private DataObject CreateDataObject()
        {
            List<CallTransfer> lCallTransfers = CreateCallTransfersFromSelectedRows(null, TransferDestinationType.Unknown);
            return new DataObject(DataFormats.Serializable, lCallTransfers);
        }

        /// <summary>
        /// Builds one CallTransfer per selected queued row, tagging each with this grid's hash code
        /// so OnDragDrop can tell drops onto the grid they came from.
        /// </summary>
        private List<CallTransfer> CreateCallTransfersFromSelectedRows(object destination, TransferDestinationType transferType)
        {
            jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQueueTable = VisualQState.DeviceData.VisualQueue;
            return queuedCallsGridControl.SelectedRows.Cast<CellRow>().Select(cellRow => new CallTransfer
            {
                ConversationId = (string)cellRow.Cells[visualQueueTable.ConversationIdColumn.ColumnName].Value,
                FromQueue = (Guid)cellRow.Cells[visualQueueTable.QueueIdColumn.ColumnName].Value,
                Destination = destination,
                NodeType = (NodeTypes)cellRow.Cells[visualQueueTable.QueueMediaServerTypeColumn.ColumnName].Value,
                DestinationType = transferType,
                SourceQueuedCallsGridControl = queuedCallsGridControl.GetHashCode()
            }).ToList();
        }

        #endregion

        /// <summary>
        /// Keeps the count label current on every list change and, outside profile loading and only
        /// when this monitor has queued or abandoned alarm collections, re-evaluates alarms for a
        /// changed row or undoes alarms on rows that were deleted.
        /// </summary>
        private void OnDataViewListChanged(object sender, ListChangedEventArgs args)
        {
            DataView dataView = (DataView)sender;
            UpdateCountLabel(args.ListChangedType);

            //Skip the Alarm execution while loading profile because it is ensured that all the active alarms will be executed when the profile loading is completed.
            if (!jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
            {
                if (VisualQState.Alarms.Contains(mQueueCallsAlarms) || VisualQState.Alarms.Contains(mAbandonedCallsAlarms))
                {
                    if (args.ListChangedType == ListChangedType.ItemChanged)
                    {
                        jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueRow callRow = (jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueRow)dataView[args.NewIndex].Row;

                        // Any state other than released counts as queued, which picks both the
                        // grid and the alarm collection for the changed row.
                        bool isQueuedCall = (CallState)callRow.State != CallState.CALL_RELEASED;
                        GridControl grid = isQueuedCall ? queuedCallsGridControl : abandonnedCallsGridControl;
                        AlarmCollection alarms = isQueuedCall
                            ? VisualQState.Alarms[mQueueCallsAlarms] as AlarmCollection
                            : VisualQState.Alarms[mAbandonedCallsAlarms] as AlarmCollection;

                        if (alarms != null)
                        {
                            DataRow lRow = FindMatchingRow(grid, callRow);

                            // Each alarm receives true for the last argument until one of them
                            // returns true, after which the rest receive false. Example: with
                            // three alarms where the second returns true, the first two get true
                            // and the third gets false.
                            bool blinkSwitched = false;
                            foreach (Alarm alarm in alarms)
                            {
                                if (alarm.EvaluateAndPerform(callRow, lRow, !blinkSwitched))
                                {
                                    blinkSwitched = true;
                                }
                            }
                        }
                    }
                    else if (args.ListChangedType == ListChangedType.ItemDeleted)
                    {
                        // A deletion event does not say which grid lost the row, so both grids are
                        // checked.
                        UnperformDeletedAlarmRowsFor(queuedCallsGridControl, VisualQState.Alarms[mQueueCallsAlarms] as AlarmCollection);
                        UnperformDeletedAlarmRowsFor(abandonnedCallsGridControl, VisualQState.Alarms[mAbandonedCallsAlarms] as AlarmCollection);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the grid row with the same queue id and conversation id as the data row, or null
        /// when the grid has no such row.
        /// </summary>
        private DataRow FindMatchingRow(GridControl alarmedGrid, jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueRow callRow)
        {
            jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQueueTable = VisualQState.DeviceData.VisualQueue;
            return alarmedGrid.DataRows
                .Cast<DataRow>()
                .FirstOrDefault(currentRow => ((CellRow)currentRow).Cells[visualQueueTable.QueueIdColumn.ColumnName].Value.Equals(callRow.QueueId)
                    && ((CellRow)currentRow).Cells[visualQueueTable.ConversationIdColumn.ColumnName].Value.Equals(callRow.ConversationId));
        }

        /// <summary>
        /// Undoes every alarm's actions on grid rows whose underlying data row is no longer
        /// accessible.
        /// </summary>
        private static void UnperformDeletedAlarmRowsFor(GridControl grid, AlarmCollection alarmCollection)
        {
            if (alarmCollection != null)
            {
                // ToList takes the inaccessible rows first, so undoing actions cannot disturb the
                // enumeration of the grid's rows.
                foreach (var dataRow in grid.DataRows.Cast<DataRow>()
                    .Where(currentRow => !((DataRowView)currentRow.SourceObject).Row.IsAccessible()).ToList())
                {
                    foreach (Alarm alarm in alarmCollection)
                    {
                        alarm.UnperformActions(dataRow, true);
                    }
                }
            }
        }
        #endregion
    }
}
