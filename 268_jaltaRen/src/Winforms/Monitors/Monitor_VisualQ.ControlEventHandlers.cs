/*
 * Acts on rows selected in the monitor's queued-calls and abandoned-calls grids and supplies
 * helpers for those grids. Selected rows are turned into conversation keys, which go to the
 * controller (delete, call back) or to the command manager (junk), with junk sent in timed batches
 * on a background task. Grid events copy time values into timer columns when a row is added, limit
 * sorting to one column, and record the splitter position. Shared VisualQState supplies the alarms
 * and device configuration tables used to find queues, business schedules and the queues of the
 * signed-in employee.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Alarms;
using jaltaRen.Configuration;
using jaltaRen.Alarms.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using Xceed.Grid;
using Xceed.Utils.UI;
using SortDirection = Xceed.Grid.SortDirection;
using System.Threading.Tasks;
using System.Threading;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CCS.Data;
using jaltaRen.UC.ClientCtrl;
using System.Diagnostics.CodeAnalysis;

#endregion Using Directives

namespace jaltaRen.WinForms.Monitors
{
	public partial class Monitor_VisualQ : MonitorBase
	{
        #region Control event handlers

        /// <summary>
        /// Sends the junk or no-reply request for the given conversations in batches on a background task.
        /// </summary>
        /// <param name="conversations">The conversations to process.</param>
        /// <param name="isNoReply">True to send a no-reply request.</param>
        /// <param name="isJunk">True to send a junk request.</param>
        private void ProcessJunkOrNoReplyInBatches( List<QueuedConversation> conversations, bool isNoReply, bool isJunk )
        {
            // Batches hold at most 50 conversations, with a 10-second pause after each one;
            // isNoReply takes precedence over isJunk when both are set.
            string request = "Junk";
            int batchSize = 50;
            int sleepTime = 10;
            int currentIndex = 0;

            if ( isNoReply )
                request = "NoReply";

            Logger.Log( this, Level.Info, "Starting to '{0}' for [{1}] conversations.", request, conversations.Count );
            // The list is read from the background task, so callers pass a list that nothing else
            // changes afterwards.
            Task.Factory.StartNew( () =>
            {
                // An empty list gives size 0, so no request is sent and only the start and finish
                // messages are logged.
                int size = conversations.Count > batchSize ? batchSize : conversations.Count;
                while ( size > 0 )
                {

                    Logger.Log( this, Level.Info, "{0}:: Processing batch of conversations from [{1}] to [{2}].", request, currentIndex, size + currentIndex );
                    // Wait() blocks the background task, not the UI thread, until each batch's
                    // request completes, so batches are sent one after another.
                    if ( isNoReply )
                        WinForm_Applications.ClientShell.Configuration.App.CommandManager.NoReplyForMultipleQueuedConversations( conversations.GetRange( currentIndex, size ), WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID ).Wait();
                    else if ( isJunk )
                        WinForm_Applications.ClientShell.Configuration.App.CommandManager.JunkForMultipleQueuedConversations( conversations.GetRange( currentIndex, size ), WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID ).Wait();

                    currentIndex = currentIndex + size;
                    // Worked example with 120 conversations: the sizes are 50, 50 and then 20;
                    // after the third batch currentIndex is 120 and size becomes 0, which ends the
                    // loop.
                    size = currentIndex + batchSize < conversations.Count ? batchSize : conversations.Count - currentIndex;
                    Logger.Log( this, Level.Info, "{0}:: Going to sleep between batches for [{1}] seconds.", request, sleepTime );
                    Thread.Sleep( sleepTime * 1000 );
                }
                Logger.Log( this, Level.Info, "Finished to '{0}' for [{1}] conversations.", request, conversations.Count );
            } );

        }


        private void JunkSelectedConversations()
		{
            // ToList runs on the calling thread, so the selection is captured before the
            // background task starts and later grid changes cannot affect it.
            var keysToProcessQueued = queuedCallsGridControl.SelectedRows.Cast<CellRow>().Select( VisualQState.ConversationKey.Create );
            var conversations = keysToProcessQueued.Select( lCellRow =>
            {
                var Conversation = new QueuedConversation();
                Conversation.ConversationId = lCellRow.ConversationId;
                Conversation.MediaServerType = lCellRow.NodeType;
                Conversation.QueueId = lCellRow.Queue;
                return Conversation;
            } ).ToList();
            ProcessJunkOrNoReplyInBatches( conversations, false, true );
        }

        private void DeleteSelectedAbandonedCalls()
        {
            var keysToProcessAbandoned = abandonnedCallsGridControl.SelectedRows.Cast<CellRow>().Select( VisualQState.ConversationKey.Create );
            // Every selected abandoned row is passed in one call, with no batching.
            VisualQController.DeleteAbandonedCalls( keysToProcessAbandoned );
        }

        private void CallBackSelectedCall()
        {
            // A callback is made only when exactly one abandoned row is selected; zero or several
            // selected rows do nothing.
            if ( abandonnedCallsGridControl.SelectedRows.Count == 1 )
            {
                VisualQController.CallBackAbandonedCalls( VisualQState.ConversationKey.Create( (CellRow) abandonnedCallsGridControl.SelectedRows [0] ), WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID );
            }
        }

		private void gridControl1_KeyUp( object sender, KeyEventArgs args )
		{
			// Only the Delete key reacts; other keys are ignored.
			if ( args.KeyCode == Keys.Delete )
			{
				this.DeleteSelectedQueuedItems(  );
			}
		}
		
        #endregion Control event handlers

		#region Helpers
		

		/// <summary>
		/// The flag picks both the grid and the alarm key, so the queued grid is always paired with
		/// its own alarm set. Each alarm in the stored collection undoes its actions on each data
		/// row; if no collection is stored under that key, nothing happens.
		/// </summary>
		private void ClearAllAlarms(Boolean isQueuedCallsGrid)
		{
			var gridControl = isQueuedCallsGrid ? queuedCallsGridControl : this.abandonnedCallsGridControl;
			var alarmId = isQueuedCallsGrid ? mQueueCallsAlarms : mAbandonedCallsAlarms;

			if ( VisualQState.Alarms.Contains( alarmId ) )
			{
				var alarms = (AlarmCollection) VisualQState.Alarms[alarmId];

				foreach ( Xceed.Grid.DataRow dataRow in gridControl.DataRows )
				{
					foreach ( Alarm alarm in alarms )
					{
						alarm.UnperformActions( dataRow );
					}
				}
			}
		}

		private void OnSplitterMoved( object sender, SplitterEventArgs args )
		{
			// The position is not stored while a profile is loading, so splitter moves caused by
			// applying a profile are not saved back into the state.
			if ( this.VisualQController != null && jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile == false && this.VisualQState != null)
			{
				this.VisualQState.SplitterPosition = splitContainer1.SplitterDistance;
			}
		}

		/// <summary>
		/// This method is used to get notified about the changes on the <code>DataView</code>s present on the IPDevices presents on the view.
		/// </summary>
		/// <param name="dataView">The DataView is wiling to be notified about changes happening on it.</param>
		private void ListenToChanges( DataView dataView )
		{
			// The view is recorded in mListeningList before it is subscribed to
			// OnDataViewListChanged, so the list holds every view this method has hooked.
			mListeningList.Add( dataView );
			dataView.ListChanged += OnDataViewListChanged;
		}

		#endregion Helpers

		#region Grid Initialization

		private void grid_RowAdded( object sender, AddingDataRowEventArgs e )
		{
			try
			{
				// A new row's total and countdown timers start from its offered times, and any
				// failure is logged rather than thrown.
				e.DataRow.Cells["TotalQueuedTime"].Value = e.DataRow.Cells["TimeOffered"].Value;
				e.DataRow.Cells["TotalTime"].Value = e.DataRow.Cells["OriginalTimeOffered"].Value;
				e.DataRow.Cells["ServiceLevelCountDown"].Value = e.DataRow.Cells["TimeOffered"].Value;
			}
			catch ( Exception ex )
			{
				Logger.Log( this, Level.Error, "Error adding row to grid.", ex );
			}
		}

		/// <summary>
		/// Prevents multiple column sort.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void grid_PreventMultipleColumnSort( object sender, EventArgs e )
		{
			// Columns are removed from index 0 until one is left, so the last entry in
			// SortedColumns is kept. For example, when a second column is added to the sort, the
			// first one is dropped.
			try
			{
				//prevent multiple column sorting
				while ( ( (GridControl) sender ).SortedColumns.Count > 1 )
				{
					( (GridControl) sender ).SortedColumns.RemoveAt( 0 );
				}
			}
			catch ( Exception ex )
			{
				Logger.Log( this, Level.Error, "Error preventing multiple column sort.", ex );
			}
		}

		#endregion Grid Initialization

		#region Timers

		private BusinessSchedule GetBusinessSchedule(Guid queueId)
		{
			// The queue's business-hour profile key selects the schedule.
			var queueRow = VisualQState.DeviceData.tblConfig_Queue.FindByPkey( queueId );
			var businessSchedule = jaltaRen.Configuration.BusinessObjects.Entity<BusinessSchedule>.GetByID(queueRow.FKBusinessHourProfileForRealTimeAndReporting);
			return businessSchedule;
		}

		
		/// <summary>
		/// How long ago the time in the row's <paramref name="columnName"/> cell was, in whole
		/// seconds and never negative; an empty cell gives zero.
		/// </summary>
		private static TimeSpan ExtractMediaServerTimeOffsetFromCell(Cell cell, string columnName)
		{
			object value = cell.ParentRow.Cells[columnName].Value;
			if (!(value is DateTime) || (DateTime) value == DateTime.MinValue)
			{
				return TimeSpan.Zero;
			}
			// Convert.ToInt32 rounds to the nearest second rather than truncating, and Math.Max
			// turns a time in the future into zero.
			int seconds = Convert.ToInt32((DateTime.Now - (DateTime) value).TotalSeconds);
			return TimeSpan.FromSeconds(System.Math.Max(0, seconds));
		}

		/// <summary>
		/// Returns how long a queued row has waited, counting only business hours when its queue is
		/// set to do so. Otherwise it gives the plain elapsed time since TimeOffered.
		/// </summary>
		private TimeSpan getTimeToAnsInBusinessHours(Cell cell)
		{
			CellRow row = cell.ParentRow;
			Guid queueId = ((Guid) row.Cells["QueueId"].Value);
			tblConfig_QueueRow queueRow = this.VisualQState.DeviceData.tblConfig_Queue.FindByPkey(queueId);
			if (!queueRow.GenerateRealTimeStatsDuringBusHoursOnly)
			{
				return ExtractMediaServerTimeOffsetFromCell(cell, "TimeOffered");
			}
			DateTime timeOffered = (DateTime) row.Cells["TimeOffered"].Value;
            BusinessSchedule businessSchedule = BusinessSchedule.GetByID(queueRow.FKBusinessHourProfileForRealTimeAndReporting);
			DateTime now = DateTime.Now;
			if (timeOffered == DateTime.MinValue)
			{
				return TimeSpan.Zero;
			}
			// For a row offered today, the wait is clipped to the day's business window. With a
			// 9:00–17:00 schedule, a row offered at 8:30 and a current time of 10:15, timeOffered
			// moves to 9:00 and the result is 4500 seconds.
			if (timeOffered.Date == now.Date)
			{
				DateTime start = timeOffered.Date + businessSchedule.GetStartTimeForDay(timeOffered.Date);
				DateTime end = timeOffered.Date + businessSchedule.GetEndTimeForDay(timeOffered.Date);
				// Zero when business hours have not yet started today, or when the row arrived
				// after they ended.
				if (now <= start || timeOffered >= end)
				{
					return TimeSpan.Zero;
				}
				if (timeOffered < start)
				{
					timeOffered = start;
				}
				if (now > end)
				{
					now = end;
				}
				int seconds = Convert.ToInt32((now - timeOffered).TotalSeconds);
				return TimeSpan.FromSeconds(System.Math.Max(0, seconds));
			}
			// For a row offered on an earlier day, the total adds three parts: the rest of the
			// first day's window, today's window up to now, and the full window of each day in
			// between.
			TimeSpan total = TimeSpan.FromSeconds(0.0);
			DateTime startDate = timeOffered.Date + businessSchedule.GetStartTimeForDay(timeOffered.Date);
			DateTime endDate = timeOffered.Date + businessSchedule.GetEndTimeForDay(timeOffered.Date);
			if (timeOffered < endDate)
			{
				if (timeOffered < startDate)
				{
					timeOffered = startDate;
				}
				total = endDate - timeOffered;
			}
			startDate = now.Date + businessSchedule.GetStartTimeForDay(now.Date);
			endDate = now.Date + businessSchedule.GetEndTimeForDay(now.Date);
			// If business hours have not started today, nothing is added for today.
			if (now > startDate)
			{
				if (now > endDate)
				{
					now = endDate;
				}
				total += now - startDate;
			}
			// Worked example with a 9:00–17:00 schedule: offered Monday 16:00 and now Wednesday
			// 10:00 gives 1 hour plus 1 hour, and totalDays becomes 1, which adds Tuesday's 8
			// hours, for 36000 seconds. Moving timeOffered or now within a day does not change
			// their dates.
			double totalDays = (now.Date - timeOffered.Date).TotalDays;
			totalDays -= 1.0;
			DateTime day = timeOffered.Date;
			while (totalDays-- > 0.0)
			{
				day = day.AddDays(1.0);
				total += (businessSchedule.GetEndTimeForDay(day) - businessSchedule.GetStartTimeForDay(day));
			}
			return TimeSpan.FromSeconds(System.Math.Max(0, Convert.ToInt32(total.TotalSeconds)));
		}
		#endregion Timers

		#region QueueConfiguration and GridData
		
		private IEnumerable<Guid> GetQueueIdsForEmployee()
		{
			Guid employeeGuid = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID;
			// The employee may have several agent rows, and each carries its own node key.
			EnumerableRowCollection<tblConfig_AgentRow> agentRows = this.VisualQState.DeviceData.tblConfig_Agent.Where( lAgent => (lAgent.FKEmployee == employeeGuid) );
			List<Guid> agentIds = agentRows.Select( agent => agent.Pkey ).ToList();
			List<Guid> agentNodeTypes = agentRows.Select( agent => agent.FKNode ).Distinct().ToList();
			// An agent group qualifies if any of its members is one of this employee's agents.
			EnumerableRowCollection<tblConfig_AgentGroupRow> agentGroupRows = this.VisualQState.DeviceData.tblConfig_AgentGroup
				.Where( lAgentGroup => lAgentGroup.GettblConfig_AgentGroupMembersRows().Any( memberRow => agentIds.Contains( memberRow.FKAgent ) ) );
			var agentGroupIds = agentGroupRows.Select( agentGroup => agentGroup.Pkey ).ToList();

			IEnumerable<tblConfig_QueueRow> allQueues = (IEnumerable<tblConfig_QueueRow>) this.VisualQState.DeviceData.tblConfig_Queue.Select();
			// A queue is returned when it is on one of the agents' nodes and at least one of its
			// group member rows points to a qualifying group; member rows with no group are
			// skipped.
			List<Guid> queuesIdsForEmployee = allQueues.Where( queueRow => agentNodeTypes.Contains( queueRow.FKNode ) ).Select( queueRow => new { queueRow, queueAgentGroupMembersRowList = queueRow.GettblConfig_QueueAgentGroupMembersRows() } )
				.Where( a => a.queueAgentGroupMembersRowList.Any( row => !row.IsFKAgentGroupNull() && agentGroupIds.Contains( row.FKAgentGroup ) ) ).Select( a => a.queueRow.Pkey )
				.ToList();
			return queuesIdsForEmployee;
		}


		private Guid GetSelectedQueueId()
		{
			Guid queueGuid;
            // The table is created only to read the QueueId column name.
            var visualQueueTable = new VisualQueueDataTable();
			queueGuid = default(Guid);
			// Each selected row overwrites queueGuid, so the result is the queue of the last row
			// in SelectedRows, or Guid.Empty when nothing is selected.
			queuedCallsGridControl.SelectedRows.Cast<CellRow>().ForEach( lCellRow => { queueGuid = (Guid) lCellRow.Cells[visualQueueTable.QueueIdColumn.ColumnName].Value; ; } );
			return queueGuid;
		}


		#endregion QueueConfiguration and GridData
	}
}
