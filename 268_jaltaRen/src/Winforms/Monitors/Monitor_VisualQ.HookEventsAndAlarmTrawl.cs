/*
 * Runs the visual queue monitor's two grids, one for queued calls and one for abandoned calls,
 * which are bound to filtered views of the device data's visual queue table. Each grid gets a
 * one-second trawler that repaints it and evaluates the configured alarms over a batch of rows and
 * then over the rows currently on screen. Column width, visibility, order and sort changes are
 * copied into the shared column state, which is then marked dirty. Right-click menus are built
 * from the rows under the cursor and offer call back, preview, no reply, junk, and send to agent
 * or queue.
 */
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MiTAI;
using jaltaRen.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.SoftPhone;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.Reusable;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin;
using Microsoft.Win32;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xceed.Utils.Collections;
using Xceed.Editors.ADO;
using jaltaRen.Framework.Common.Logging;
using Xceed.Grid;
using Xceed.Grid.Collections;
using global::jaltaRen.CustomControls;
using jaltaRen.CustomControls.Dialog;
using jaltaRen.Monitoring.Client;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Extensions.PluginFramework;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;
using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;
#pragma warning disable 612, 618
namespace jaltaRen.WinForms.Monitors
{
	public partial class Monitor_VisualQ : MonitorBase
	{
		/// <summary>
		/// Both grids must already be bound to DataViews, such as those from CreateDataView,
		/// because the DataSource casts throw otherwise. Only the queued grid gets mouse and drag
		/// handlers. Calling this twice attaches every handler twice.
		/// </summary>
		private void HookEvents()
		{
			ListenToChanges((System.Data.DataView)queuedCallsGridControl.DataSource);
			ListenToChanges((System.Data.DataView)abandonnedCallsGridControl.DataSource);

			queuedCallsGridControl.MouseMove += OnMouseMove;
			queuedCallsGridControl.DragDrop += OnDragDrop;
			queuedCallsGridControl.DragOver += OnDragOver;
			queuedCallsGridControl.AddingDataRow += grid_RowAdded;
			queuedCallsGridControl.Sorted += grid_PreventMultipleColumnSort;

			// Handlers go on the cells of the row template rather than on live rows, and AllowDrop
			// is enabled per cell so drops over a cell reach OnDragDrop.
			foreach (DataCell cell in ((CellRow)queuedCallsGridControl.DataRowTemplate).Cells)
			{
				cell.AllowDrop = true;
				cell.MouseDown += OnMouseDown;
				cell.MouseUp += OnMouseUp;
				cell.MouseMove += OnMouseMove;
				cell.MouseEnter += OnMouseEnter;
				cell.MouseLeave += OnMouseLeave;
				cell.DragOver += OnDragOver;
				cell.DragDrop += OnDragDrop;
				cell.GiveFeedback += OnGiveFeedback;
			}
		}

		/// <summary>
		/// Each grid gets its own trawler, firing every 1000 ms and capped by the
		/// MaxAlarmsProcessedPerSecond setting. The lambda captures which grid the callback
		/// repaints and evaluates.
		/// </summary>
		private void InitializeUpdateTimers()
		{
			mUpdateTimerAbandonedCallsTrawler =
			    TimedTrawlerHelper.CreateDataRowTrawler(abandonnedCallsGridControl, TimeSpan.FromMilliseconds(1000),
			        jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.MaxAlarmsProcessedPerSecond, args => ForceGridUpdate(abandonnedCallsGridControl, args));
			mUpdateTimerAbandonedCallsTrawler.Start();

			mUpdateTimerQueuedCallsTrawler =
			    TimedTrawlerHelper.CreateDataRowTrawler(queuedCallsGridControl, TimeSpan.FromMilliseconds(1000),
			        jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.MaxAlarmsProcessedPerSecond, args => ForceGridUpdate(queuedCallsGridControl, args));
			mUpdateTimerQueuedCallsTrawler.Start();
		}

		private void ForceGridUpdate(GridControl callsGridControl, TrawlerEventArgs sender)
		{
			//this is a crazy way to force repaint of whole grid and cells
			callsGridControl.Invalidate();

			// The trawler's Start and End give the batch of rows to evaluate on this tick.
			EvaluateAndPerformAlarmTrawl(callsGridControl, sender.Start, sender.End);
		}

		/// <summary>
		/// The batch is indexed into DataRows. UpdateAlarms then walks the sorted on-screen rows,
		/// so visible rows are evaluated on every tick wherever the batch falls, and a row in both
		/// ranges is evaluated twice.
		/// </summary>
		private void EvaluateAndPerformAlarmTrawl(GridControl callsGridControl, int start, int end)
		{
			EvaluateAndPerformGridRange(start, end, callsGridControl.DataRows);
			// The grid is passed as the sender because UpdateAlarms recovers it with an "as
			// GridControl" cast.
			UpdateAlarms(callsGridControl, new EventArgs());
		}

		private void UpdateAlarms(object sender, EventArgs e)
		{
			var xceedControl = sender as GridControl;
			var onScreenDataRows = xceedControl.GetSortedDataRows(false);
			// IndexOf returns -1 when the first visible row is not a data row in the sorted list,
			// and then no on-screen evaluation is done.
			var start = onScreenDataRows.IndexOf(xceedControl.FirstVisibleRow as DataRow);
			if (start < 0)
			{
				return;
			}

			// Worked example: a 200-pixel grid with 20-pixel rows fits 10 rows, so a start of 5
			// gives an end of 15. With only 12 rows, the clamp below cuts end to 12, and indexes 5
			// to 11 are evaluated.
			var end = GetNumberOfRowsInGrid(xceedControl) + start;
			// Clamps end to the row count, so when the grid holds fewer rows than fit on screen
			// the final row is still reached, because the range loop stops before end.
			end = end < onScreenDataRows.Count ? end : onScreenDataRows.Count;
			EvaluateAndPerformGridRange(start, end, onScreenDataRows);
		}

		/// <summary>
		/// Walks the half-open range from startIndex up to but not including endIndex. The caller
		/// must keep endIndex within the list's count.
		/// </summary>
		private void EvaluateAndPerformGridRange(int startIndex, int endIndex, ReadOnlyDataRowList lGrid)
		{
			for (int i = startIndex; i < endIndex; i++)
			{
				DataRow row = lGrid[i];

				// Rows not backed by a source object are skipped, as are rows whose DataRowView
				// does not wrap a VisualQueueRow.
				if (row.SourceObject == null)
				{
					continue;
				}

				if (((System.Data.DataRowView)row.SourceObject).Row is ApplicationData.VisualQueueRow lVisualQueueRow)
				{
					// Abandoned rows use the abandoned-calls alarm set, and rows in every other
					// state use the queued-calls set. If the lookup does not yield an
					// AlarmCollection, the row raises no alarms.
					bool isQueueCall = lVisualQueueRow.State != (byte)jaltaRen.CallControl.Events.CallState.Abandoned;
					AlarmCollection lAlarmCollection = isQueueCall ? VisualQState.Alarms[mQueueCallsAlarms] as AlarmCollection :
					                                                       VisualQState.Alarms[mAbandonedCallsAlarms] as AlarmCollection;
					if (lAlarmCollection != null)
					{
						// Every alarm is still evaluated in collection order. The last argument
						// stays true until one alarm reports that it fired, and after that it is
						// false for the rest of the alarms on this row.
						bool triggered = false;
						foreach (jaltaRen.Alarms.Common.Alarm alarm in lAlarmCollection)
						{
							if (alarm.EvaluateAndPerform(lVisualQueueRow, row, !triggered))
							{
								triggered = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Integer division rounds down, for example 215 / 20 = 10. A template row height of zero
		/// throws DivideByZeroException. Bounds covers the whole control, so the result can exceed
		/// the rows actually shown, and UpdateAlarms clamps it.
		/// </summary>
		private static int GetNumberOfRowsInGrid(GridControl gridControl1)
		{
			var rowHeight = gridControl1.DataRowTemplate.Height;
			var gridHeight = gridControl1.Bounds.Height;
			return gridHeight / rowHeight;
		}


		/// <summary>
		/// Detaching the handler before attaching it means repeated calls leave exactly one
		/// subscription per event. Keys naming neither grid fall to the abandoned grid, and column
		/// keys not found in that grid are skipped.
		/// </summary>
		private void HookPropertyChanged()
		{
			Dictionary<string, Hashtable> lGridColumnStates = VisualQState.GridColumnStates;
			if (!(CollectionUtil.IsNullOrEmpty(lGridColumnStates)))
			{
				foreach (KeyValuePair<string, Hashtable> columnState in lGridColumnStates)
				{
					foreach (string columnKey in columnState.Value.Keys)
					{
						GridControl lGrid = queuedCallsGridControl.Name == columnState.Key ?
						    queuedCallsGridControl : abandonnedCallsGridControl;
						Column lHandledColumn = lGrid.Columns[columnKey];
						if (lHandledColumn != null)
						{
							lHandledColumn.WidthChanged -= column_PropertyChanged;
							lHandledColumn.VisibleChanged -= column_PropertyChanged;
							lHandledColumn.VisibleIndexChanged -= column_PropertyChanged;
							lHandledColumn.SortDirectionChanged -= column_PropertyChanged;

							lHandledColumn.WidthChanged += column_PropertyChanged;
							lHandledColumn.VisibleChanged += column_PropertyChanged;
							lHandledColumn.VisibleIndexChanged += column_PropertyChanged;
							lHandledColumn.SortDirectionChanged += column_PropertyChanged;
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks the grid and column the same way as HookPropertyChanged, so the same handlers are
		/// detached. Each column's detach is isolated in its own try block.
		/// </summary>
		private void UnhookPropertyChanged()
		{
			Dictionary<string, Hashtable> lGridColumnStates = VisualQState.GridColumnStates;
			if (!(CollectionUtil.IsNullOrEmpty(lGridColumnStates)))
			{
				foreach (KeyValuePair<string, Hashtable> columnState in lGridColumnStates)
				{
					foreach (string columnKey in columnState.Value.Keys)
					{
						GridControl lGrid = queuedCallsGridControl.Name == columnState.Key ?
						    queuedCallsGridControl : abandonnedCallsGridControl;
						try
						{
							Column lHandledColumn = lGrid.Columns[columnKey];
							if (lHandledColumn != null)
							{
								lHandledColumn.WidthChanged -= column_PropertyChanged;
								lHandledColumn.VisibleChanged -= column_PropertyChanged;
								lHandledColumn.VisibleIndexChanged -= column_PropertyChanged;
								lHandledColumn.SortDirectionChanged -= column_PropertyChanged;
							}
						}
						catch
						{
							// if for any reason, unhooking fails - just continue unhooking
						}
					}
				}
			}
		}

		/// <summary>
		/// Whichever of the four events fired, all four properties are copied. The entry is updated
		/// only when the state key equals the column's grid name and that grid's table holds the
		/// column's FieldName.
		/// </summary>
		private void column_PropertyChanged(object sender, EventArgs e)
		{
			Dictionary<string, Hashtable> lGridColumnStates = VisualQState.GridColumnStates;
			if (!(CollectionUtil.IsNullOrEmpty(lGridColumnStates)))
			{
				foreach (KeyValuePair<string, Hashtable> columnState in lGridColumnStates)
				{
					Hashtable columnStateHash = lGridColumnStates[(string)columnState.Key];
					if (columnStateHash == null)
					{
						// A null state table ends the whole handler, so entries for grids later in
						// the dictionary are not updated.
						return;
					}

					var column = (Column)sender;
					var gridName = ((GridElement)column).GridControl.Name;

					if (columnStateHash.ContainsKey(column.FieldName) && columnState.Key == gridName)
					{
						var lColumnStateInfo = (ColumnStateInfo)columnStateHash[column.FieldName];
						lColumnStateInfo.ColumnWidth = column.Width;
						lColumnStateInfo.IsVisible = ((GridElement)column).Visible;
						lColumnStateInfo.ColumnSort = column.SortDirection;
						lColumnStateInfo.ColumnIndex = column.VisibleIndex;
						columnStateHash[column.FieldName] = lColumnStateInfo;
						// Marking the state dirty is what lets the changed layout be saved.
						VisualQState.MakeStateDirty();
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the table's composite key from the Xceed row's QueueId, ConversationId and
		/// TimeOffered cells. An empty QueueId or TimeOffered cell throws when it is unboxed, and
		/// the typed FindBy method returns null when no row matches.
		/// </summary>
		private ApplicationData.VisualQueueRow FindMatchingRow(DataRow xceedDataRow)
		{
			ApplicationData.VisualQueueDataTable lVisualQueueTable = VisualQState.DeviceData.VisualQueue;

			return lVisualQueueTable.FindByQueueIdConversationIdTimeOffered(
			    (Guid)((CellRow)xceedDataRow).Cells[lVisualQueueTable.QueueIdColumn.ColumnName].Value,
			        (string)((CellRow)xceedDataRow).Cells[lVisualQueueTable.ConversationIdColumn.ColumnName].Value,
			            (DateTime)((CellRow)xceedDataRow).Cells[lVisualQueueTable.TimeOfferedColumn.ColumnName].Value);
		}

		private System.Data.DataView CreateActiveCallsGridSourceFrom(ApplicationData.VisualQueueDataTable visualQueueTable)
		{
			return CreateDataView(visualQueueTable, showAbandons: false);
		}

		/// <summary>
		/// Filter example with showAbandons false: "[State] &lt;&gt; 'n' AND " followed by the
		/// queue-id match, where n is the Abandoned enum value. With no displayed devices, the
		/// filter matches only Guid.Empty queue ids. The column names come from the DataColumn
		/// string form. CurrentRows excludes deleted rows.
		/// </summary>
		private System.Data.DataView CreateDataView(ApplicationData.VisualQueueDataTable visualQueueTable, bool showAbandons)
		{
			var currentQueueIds = MonitorController.MonitorState.GetDisplayedDevices();

			var lView = new System.Data.DataView(
			    visualQueueTable,
			    "[" + visualQueueTable.StateColumn + "] " + (showAbandons ? "=" : "<>") + " '" + (int)jaltaRen.CallControl.Events.CallState.Abandoned + "'" +
			    " AND " +
			    (currentQueueIds.Any() ?
			        DataSetUtil.ExpressionMatching(visualQueueTable.QueueIdColumn, currentQueueIds, true)
			        : DataSetUtil.ExpressionBySingleColumn(visualQueueTable.QueueIdColumn.ColumnName, Guid.Empty)
			    ),
			    string.Join(",", showAbandons ? visualQueueTable.TimeAbandonedColumn : visualQueueTable.PositionColumn,
			        visualQueueTable.QueueNameColumn, visualQueueTable.ConversationIdColumn),
			    System.Data.DataViewRowState.CurrentRows
			)
			{
				ApplyDefaultSort = false
			};
			return lView;
		}

		private System.Data.DataView CreateAbandonedCallsGridSourceFrom(ApplicationData.VisualQueueDataTable visualQueueTable)
		{
			return CreateDataView(visualQueueTable, showAbandons: true);
		}

		/// <summary>
		/// The rows under the cursor become the selection. One selected abandoned call opens the
		/// device menu with its dialable number. In that menu, the first item titled as the phone
		/// call action is renamed to call back and wired to the call-back handler. Any other
		/// selection count shows the generic monitor menu.
		/// </summary>
		private void OnContextMenuOpening(object sender, CancelEventArgs args)
		{
			var lContextMenuStrip = (sender as ContextMenuStrip);
			if (lContextMenuStrip != null)
			{
		        UpdateSelectedRows(abandonnedCallsGridControl);
				if (abandonnedCallsGridControl.SelectedRows.Count == 1)
				{
					var row = (CellRow)abandonnedCallsGridControl.SelectedRows[0];
		            var phoneNumber = (string)row.Cells[VisualQState.DeviceData.VisualQueue.DialableColumn.ColumnName].Value;
		            ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, contextMenuStrip,
		                DeviceTypes.eWorkItem, Guid.Empty, phoneNumber, -1);
					foreach (var item in contextMenuStrip.Items.Cast<ToolStripItem>().Where(item => item.Text == MyResources.PhoneActionCall))
					{
						item.Text = MonitorResources.CallBack;
						item.Click += OnCallBackAbandonedCallClick;
						break;
					}
				}
				else
				{
					ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
				}
				// Leaving Cancel false lets the menu open.
				args.Cancel = false;
			}
		}


		/// <summary>
		/// Returns null for any other sender, so only this monitor's menu request receives the
		/// size-grid-to-frame item.
		/// </summary>
		private ShowContextMenuEventReturnData? VisualQMenuItem(object sender)
		{
			if (sender != this)
			{
				return null;
			}

			var lScrollTimeToNowMenu = new ContextMenuStrip();
			lScrollTimeToNowMenu.Items.Add(Strings.SizeGridToFrameItem_Text, null, OnSizeGridToFrameItemClick);

			return new ShowContextMenuEventReturnData(lScrollTimeToNowMenu, MenuTypeOrder.eMonitorSpecificPortion);
		}

		/// <summary>
		/// The queued grid is checked first. Over it, a menu strip is always returned, and it stays
		/// empty when the selection is neither only media items nor only voice calls. When the
		/// cursor is over no data cell in either grid, the result is null.
		/// </summary>
		private ShowContextMenuEventReturnData? VisualQCommandsMenuItem(object sender)
		{
		    ShowContextMenuEventReturnData? result = null;

			if (sender == this)
			{
			    if (IsMouseOverQueuedGrid())
			    {
			        UpdateSelectedRows(queuedCallsGridControl);
		            var contextMenuStrip = new ContextMenuStrip();

		            if (IsSelectedOnlyMcc())
					{
						AddMccMenuItems(contextMenuStrip);
		            }
		            else if (IsSelectingOnlyVoice())
					{
						AddVoiceMenuItems(contextMenuStrip);
					}

					result = new ShowContextMenuEventReturnData(contextMenuStrip,
						MenuTypeOrder.eVisualQCommands);
		        }
		        else if (IsMouseOverAbandonedGrid())
		        {
		            UpdateSelectedRows(abandonnedCallsGridControl);
		            result = CreateAbandonedCallsMenuItems();
		        }
			}
		    return result;
		}

        /// <summary>
        /// Replaces the selection with the right-clicked rows, so the menu actions apply to what
        /// was clicked.
        /// </summary>
        private static void UpdateSelectedRows(GridControl gridControl)
        {
			var rightClickedRows = GetRightClickRows(gridControl);
			gridControl.SelectedRows.Clear();
			rightClickedRows.ForEach(lRow => gridControl.SelectedRows.Add(lRow));
		}

		/// <summary>
		/// True only when the cursor is over a data cell, so headers and empty space do not count.
		/// </summary>
		private bool IsMouseOverQueuedGrid()
		{
		    return queuedCallsGridControl.GetVisualGridElementAtPoint(
                queuedCallsGridControl.PointToClient(Cursor.Position)) is DataCell;
		}

		private bool IsMouseOverAbandonedGrid()
        {
            return abandonnedCallsGridControl.GetVisualGridElementAtPoint(
                abandonnedCallsGridControl.PointToClient(Cursor.Position)) is DataCell;
        }

		/// <summary>
		/// Preview is offered to supervisors who may see all queues, and otherwise only when the
		/// selected row's queue is in employeeQueueIds. No reply and junk use the same set of media
		/// types. The direct send-to entries are left out when chat, SMS or open media is selected.
		/// </summary>
		private void AddMccMenuItems(ContextMenuStrip menuStrip)
		{
			var canPreviewEmail = IsSelectingOnlyMediaTypes(
				new HashSet<NodeTypes> { NodeTypes.Email, NodeTypes.SMS, NodeTypes.Chat, NodeTypes.OpenMedia });
			var canNoReply = IsSelectingOnlyMediaTypes(
				new HashSet<NodeTypes> { NodeTypes.Email, NodeTypes.SMS, NodeTypes.OpenMedia });
			var isChatOrSMS = IsSelectingOnlyMediaTypes(
				new HashSet<NodeTypes> { NodeTypes.Chat, NodeTypes.SMS, NodeTypes.OpenMedia });
			if (canPreviewEmail)
			{
				if (LoginPinState.isEmployeeSupervisor() && EmployeeUtil.IsMaySeeAllQueuesEnabled(WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID))
				{
					AddPreviewCommand(menuStrip);
				}
				else
				{
					if (employeeQueueIds.Contains(GetSelectedQueueId()))
					{
						AddPreviewCommand(menuStrip);
					}
				}
			}

			if (canNoReply)
			{
				AddNoReplyCommand(menuStrip);
			}
			if (IsSelectingOnlyMediaTypes(new HashSet<NodeTypes> { NodeTypes.Email, NodeTypes.SMS, NodeTypes.OpenMedia }))
			{
				AddJunkConversationCommand(menuStrip);
			}
						
			if (queuedCallsGridControl.SelectedRows.Count > 0)
			{
				var mnuContextMenuItems = new ToolStripMenuItem
				{
					Name = @"mnuItemSendTo",
					Text = MonitorResources.SendTo
				};

				if (!isChatOrSMS)
				{
					AddSendToToolStripButton(mnuContextMenuItems);
				}

				var mnuSendToAgentContextMenuItem = new ToolStripMenuItem
				{
					Name = @"mnuItemSendToAgent",
					Text = MonitorResources.Agent
				};
				mnuSendToAgentContextMenuItem.Click += OnSendToAgentClick;
				// Both send-to items carry the first selected row's cells in Tag, even when
				// several rows are selected.
				var selectedRowCells = ((CellRow)((DataRow)queuedCallsGridControl.SelectedRows[0])).Cells;
				mnuSendToAgentContextMenuItem.Tag = selectedRowCells;
				mnuContextMenuItems.DropDownItems.Add(mnuSendToAgentContextMenuItem);

				var mnuContextItemSendToQueue = new ToolStripMenuItem
				{
					Name = @"mnuItemSendToAgent",
					Text = MonitorResources.Queue
				};
				mnuContextItemSendToQueue.Click += OnSendToQueueClick;
				mnuContextItemSendToQueue.Tag = selectedRowCells;
				mnuContextMenuItems.DropDownItems.Add(mnuContextItemSendToQueue);

				// The open monitor state is refreshed first so that the count below is current.
				// Transfer-to-queue items are added only when more than one monitor is open.
				VisualQState.UpdateOpenMonitorState();
				if (VisualQState.OpenMonitors.Keys.Count > 1)
				{
					mnuContextMenuItems.DropDownItems.Add(new ToolStripSeparator());
					AddTransferToQueueMenuItems(mnuContextMenuItems);
				}

				menuStrip.Items.Add(mnuContextMenuItems);
			}
		}

		/// <summary>
		/// The dialog is disposed by the using block. It lists queues matching the selected item's
		/// media type and whose ID is in values, which holds only the first selected row's queue
		/// id. Media server types not listed in the switch fall to the voice-only clause.
		/// </summary>
		private void OnSendToQueueClick(object sender, EventArgs e)
		{
			using
			(
				BrowseEntityCollectionDialog lBrowseDialog =
				new BrowseEntityCollectionDialog(Strings.SelectQueue, new[] { QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name })
			)
			{
				lBrowseDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableDescriptor.Columns[0].HeaderText = QueueBase.Properties.Reporting.FriendlyName;

                var mediaServerColumn = new GridColumnDescriptor
				{
					MappingName = QueueBase.Properties.MediaServerRefId.Name,
					Name = QueueBase.Properties.MediaServerRefId.Name,
					HeaderText = QueueBase.Properties.MediaServerRefId.FriendlyName,
					ReadOnly = true,
					Width = -1
				};
				// The media server column shows lookup cells backed by a freshly loaded
				// MediaServerCollection and registered under the cMediaServerLookUp cell type.
				mediaServerColumn.Appearance.AnyRecordFieldCell.CellType = cMediaServerLookUp;
				lBrowseDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableModel.CellModels.Add(
				    cMediaServerLookUp,
					new EntityLookupCellModel<MediaServerCollection, MediaServerBase>(lBrowseDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableModel,
				        new MediaServerCollection().Load())
				);
				lBrowseDialog.GroupingFilteredpagedList.GroupingFilteredList.Grid.TableDescriptor.Columns.Add(mediaServerColumn);
				lBrowseDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;

				var itemCells = ((CellRow)((DataRow)queuedCallsGridControl.SelectedRows[0])).Cells;
				var serverType = (NodeTypes)itemCells[colQueueMediaServerType.FieldName].Value;
				var queueId = (Guid)itemCells[colQueue.FieldName].Value;

				var values = (new[] { queueId }).Select(aGuid => (object)aGuid);

				var lwhere = new List<WhereInfo>();
				switch (serverType)
				{
					case NodeTypes.Email:
						lwhere.Add(QueueCollection.EmailOnlyClause());
						break;
					case NodeTypes.Chat:
						lwhere.Add(QueueCollection.ChatOnlyClause());
						break;
					case NodeTypes.SMS:
						lwhere.Add(QueueCollection.SmsOnlyClause());
						break;
					case NodeTypes.OpenMedia:
						lwhere.Add(QueueCollection.OpenMediaOnlyClause());
						break;
					default:
						lwhere.Add(QueueCollection.VoiceOnlyClause());
						break;
				}
				lwhere.Add(new WhereInfo(QueueBase.Properties.ID, values, CriteriaOperator.In));
				lBrowseDialog.SetDataSource<QueueCollection, QueueBase>(QueueBase.New(), lwhere);

				if (lBrowseDialog.ShowDialog() == DialogResult.OK)
				{
					var lQueue = (QueueBase)lBrowseDialog.GetSelectedRecord();
					// Only an OK result transfers the selected conversations to the chosen queue's
					// ID.
					TransferSelectedConversations(lQueue.ID, jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType.Queue);
				}
            }
		}

		private void OnSendToAgentClick(object sender, EventArgs e)
		{
			if (queuedCallsGridControl.SelectedRows.Count == 0)
			{
				MessageBox.Show(MonitorResources.NoMediaSelected, MonitorResources.NoMediaSelectedTitle, MessageBoxButtons.OK);

				return;
			}

			int _;
			// An unparsable or non-positive FindAgentStatesTimeout leaves the value at 0 or below,
			// so the synchronous path is taken. Only a positive value selects the asynchronous
			// search.
			int.TryParse(jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.FindAgentStatesTimeout, out _);
			if (_ > 0)
			{
		        TransferToAvailableAgentAsync();
		    }
			else
			{
		        TransferToAvailableAgentSync();
            }
		}

	    private void TransferToAvailableAgentSync()
	    {
	        // Loads every agent and passes their IDs, boxed as objects, to SendToAgent on the
	        // calling thread.
	        SendToAgent(((AgentCollection)new AgentCollection().Load()).Cast<Agent>().Select(aGuid => aGuid.ID).Cast<object>().ToList());
	    }
	}
}
