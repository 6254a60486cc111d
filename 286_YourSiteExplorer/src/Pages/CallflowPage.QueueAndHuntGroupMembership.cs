/*
 * Keeps a callflow's queue and hunt group assignments in step with the members and non-members
 * grids of dual-grid membership controls, and adds some grid-sizing and paging helpers. Each add
 * or remove handler suspends painting on both grids and turns the event's items into a typed list.
 * It then updates DataSource, adjusts the unassigned collection's record total and hands the moved
 * entities to the shared filtered-list helper with the page's dirty flag. After that it reloads an
 * emptied page when more pages exist, resets both paging controls and revalidates. Exceptions are
 * shown in a message box, and the finally block always resumes and repaints both grids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using YourSiteExplorer.Configuration;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using System.Transactions;
using jaltaRen.Application.Data;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Routing.Workflow.Common;
using Syncfusion.Grouping;
using System.Activities;
using System.Activities.Presentation.View;
using System.ComponentModel.Design;
using System.Activities.Presentation.Toolbox;
using System.Activities.Statements;
using System.Activities.Validation;
using System.Activities.Presentation;
using jaltaRen.Framework.ContactCenterManagement;
using System.Activities.Presentation.Model;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Xml.Schema;
using Syncfusion.Drawing;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class CallflowPage : WorkflowBasePage
	{
		/// <summary>
		/// Runs when queues move from the non-members grid to the members grid; the items arrive as
		/// a List&lt;object&gt; and each is treated as a QueueBase.
		/// </summary>
		private void dualGridQueueMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			try
			{
				// Both grids stay suspended until the finally block, so the reloads and rebinding
				// below repaint once instead of per change.
				dualGridQueueMembershipControl.GridMembers.Grid.BeginUpdate();
				dualGridQueueMembershipControl.GridNonMembers.Grid.BeginUpdate();

				//initialialize the id list
				List<QueueBase> queueIdList = new List<QueueBase>();

				//loop through the added items and append them to the queue list
				foreach (object obj in ((List<object>)e.Items))
				{
					// Each queue is collected for the bulk assignment below and also gets this
					// workflow's current error and warning flags.
					QueueBase queue = (obj as QueueBase);
					queueIdList.Add(queue);

					//update the errors & warnings flags
					if (DataSource.Type == WorkflowType.AgentWorkflow)
					{
						// Only the flag pair that matches DataSource.Type is written; a workflow
						// type not listed here leaves the queue's flags unchanged.
						queue.AgentWorkflowHasErrors = WorkflowHasErrors;
						queue.AgentWorkflowHasWarnings = WorkflowHasWarnings;
					}
					else if (DataSource.Type == WorkflowType.MemedyProcessMapWorkflow)
					{
						queue.MediaWorkflowHasErrors = WorkflowHasErrors;
						queue.MediaWorkflowHasWarnings = WorkflowHasWarnings;
					}
					else if (DataSource.Type == WorkflowType.InqueueWorkflow)
					{
						queue.InqueueWorkflowHasErrors = WorkflowHasErrors;
						queue.InqueueWorkflowHasWarnings = WorkflowHasWarnings;
					}
					else if (DataSource.Type == WorkflowType.HpiqSessionRoutingWorkflow)
					{
						queue.HPiQWorkflowHasErrors = WorkflowHasErrors;
						queue.HPiQWorkflowHasWarnings = WorkflowHasWarnings;
					}
				}

				//assign the queues to this callflow
				DataSource.AssignQueues(queueIdList.ToArray());


				//update the record counts
				QueueCollection queues = DataSource.UnassignedQueues;
				// The unassigned total is reduced by the number moved, so the non-members pager
				// stays correct without a reload; e.g. 50 unassigned and 3 added gives 47.
				queues.TotalNumberOfRecords = queues.TotalNumberOfRecords - queueIdList.Count;

				//set the queues that have been added
				List<IEntity> addedQueues = new List<IEntity>();
				// The typed queues are copied into an IEntity list, which is the form the shared
				// helper takes.
				addedQueues.AddRange(queueIdList);

				// m_QueueMembersDirty is passed by ref so the helper can mark the queue membership
				// as changed; the current page fields tell it which pages the grids show.
				AddingToSelectedListFiltered(dualGridQueueMembershipControl, addedQueues, m_currentPageMemberForQueue, m_currentPageNonMemberForQueue, GridEntityType.Queue, ref m_QueueMembersDirty, DataSource.UnassignedQueues, DataSource.AssignedQueues);

				//set the membership controls
				if (DataSource.UnassignedQueues.Count == 0)
				{
					// The visible non-members page is now empty, so its selection count is cleared
					// before any reload.
					dualGridQueueMembershipControl.NonMembersPagingControl.SelectedRecordsCount = 0;

					//reload the unassigned queues
					if (DataSource.UnassignedQueues.HasMorePages)
					{
						// The grid is detached before the collection's ordering and filter are
						// cleared, and then bound to a freshly loaded page one past the pager's
						// CurrentPageIndex at the configured page size.
						dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = null;
						DataSource.UnassignedQueues.ClearOrderBy().ClearWhere();
						dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedQueues(dualGridQueueMembershipControl.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				// Each pager is rebuilt from the collection's current page count, the DataSource
				// total and the collection's HasMorePages flag, using the page index it already
				// shows.
				dualGridQueueMembershipControl.MembersPagingControl.Initialize(dualGridQueueMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedQueues.Count, DataSource.TotalNumberOfAssignedQueues(), DataSource.AssignedQueues.HasMorePages);
				dualGridQueueMembershipControl.NonMembersPagingControl.Initialize(dualGridQueueMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedQueues.Count, DataSource.TotalNumberOfUnassignedQueues(), DataSource.UnassignedQueues.HasMorePages);

				// Validation runs last, so it sees the final assignment. Errors in any step are
				// reported, and the finally block still ends the grid updates.
				DataSource.Validate();
			}
			catch (Exception ex)
			{
				// Only the message is shown and nothing is rethrown, so any assignment made before
				// the failure stays in DataSource.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				//end the grid updates
				dualGridQueueMembershipControl.GridMembers.Grid.EndUpdate(true);
				// EndUpdate(true) resumes the grid, and Reinitialize and Refresh then redraw it
				// from whatever the DataSource binding now holds.
				dualGridQueueMembershipControl.GridMembers.Grid.Reinitialize();
				dualGridQueueMembershipControl.GridMembers.Grid.Refresh();

				dualGridQueueMembershipControl.GridNonMembers.Grid.EndUpdate(true);
				dualGridQueueMembershipControl.GridNonMembers.Grid.Reinitialize();
				dualGridQueueMembershipControl.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Mirror of the adding handler for queues leaving the members grid, except that the
		/// removal happens only when ShouldShareQueueWorkflows allows it for this DataSource.
		/// </summary>
		private void dualGridQueueMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			try
			{
				dualGridQueueMembershipControl.GridMembers.Grid.BeginUpdate();
				dualGridQueueMembershipControl.GridNonMembers.Grid.BeginUpdate();

				if (ShouldShareQueueWorkflows(DataSource))
				{
					//initialialize the id list
					List<QueueBase> queueIdList = new List<QueueBase>();

					//loop through the removed items and append them to the queue list
					foreach (object obj in ((List<object>)e.Items))
					{
						// Unlike the adding handler, removed queues keep their workflow error and
						// warning flags as they are.
						QueueBase queue = (obj as QueueBase);
						queueIdList.Add(queue);
					}

					//unassign the queues from this callflow
					DataSource.UnassignQueues(queueIdList.ToArray());

					//update the record counts
					QueueCollection queues = DataSource.UnassignedQueues;
					// The unassigned total grows by the number removed; e.g. 47 unassigned and 2
					// removed gives 49.
					queues.TotalNumberOfRecords = queues.TotalNumberOfRecords + queueIdList.Count;

					//set the queues that have been removed
					List<IEntity> removedQueues = new List<IEntity>();
					removedQueues.AddRange(queueIdList);

					RemovingFromSelectedListFiltered(dualGridQueueMembershipControl, removedQueues, m_currentPageMemberForQueue, m_currentPageNonMemberForQueue, GridEntityType.Queue, ref m_QueueMembersDirty, DataSource.UnassignedQueues, DataSource.AssignedQueues);
				}
				else
				{
					// Flags the move as cancelled for the raising control; the paging reset and
					// Validate below still run in this case.
					e.Cancel = true;
				}

				//set the membership controls
				if (DataSource.AssignedQueues.Count == 0)
				{
					// The assigned page is empty after the removal, so the members selection count
					// is zeroed and, when more assigned pages exist, a fresh page is loaded.
					dualGridQueueMembershipControl.MembersPagingControl.SelectedRecordsCount = 0;

					//reload the assigned queues
					if (DataSource.AssignedQueues.HasMorePages)
					{
						dualGridQueueMembershipControl.GridMembers.Grid.DataSource = null;
						DataSource.AssignedQueues.ClearOrderBy().ClearWhere();
						dualGridQueueMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedQueues(dualGridQueueMembershipControl.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}

				dualGridQueueMembershipControl.MembersPagingControl.Initialize(dualGridQueueMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedQueues.Count, DataSource.TotalNumberOfAssignedQueues(), DataSource.AssignedQueues.HasMorePages);
				dualGridQueueMembershipControl.NonMembersPagingControl.Initialize(dualGridQueueMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedQueues.Count, DataSource.TotalNumberOfUnassignedQueues(), DataSource.UnassignedQueues.HasMorePages);
				DataSource.Validate();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				//end the grid updates
				dualGridQueueMembershipControl.GridMembers.Grid.EndUpdate(true);
				dualGridQueueMembershipControl.GridMembers.Grid.Reinitialize();
				dualGridQueueMembershipControl.GridMembers.Grid.Refresh();

				dualGridQueueMembershipControl.GridNonMembers.Grid.EndUpdate(true);
				dualGridQueueMembershipControl.GridNonMembers.Grid.Reinitialize();
				dualGridQueueMembershipControl.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Hunt group version of the adding handler; it sets no workflow error or warning flags on
		/// the moved items.
		/// </summary>
		private void dualGridHuntGroupMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			try
			{
				//begin grid updates
				dualGridHuntGroupMembershipControl.GridMembers.Grid.BeginUpdate();
				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.BeginUpdate();
				
				//initialialize the id list
				List<HuntGroup> huntgroupIdList = new List<HuntGroup>();

				//loop through the added items and append them to the hunt group list
				foreach (object obj in ((List<object>)e.Items))
				{
					// Each item is treated as a HuntGroup and collected for the single
					// AssignHuntGroups call.
					HuntGroup huntgroup = (obj as HuntGroup);
					huntgroupIdList.Add(huntgroup);
				}

				//assign the hunt groups to this callflow
				DataSource.AssignHuntGroups(huntgroupIdList.ToArray());
				


				//update the record counts
				HuntGroupCollection huntgroups = DataSource.UnassignedHuntGroups;
				// Same bookkeeping as for queues: 20 unassigned hunt groups and 4 added leaves a
				// total of 16.
				huntgroups.TotalNumberOfRecords = huntgroups.TotalNumberOfRecords - huntgroupIdList.Count;

				//set the hunt groups that have been added
				List<IEntity> addedHuntgroups = new List<IEntity>();
				addedHuntgroups.AddRange(huntgroupIdList);

				// The hunt group dirty flag and page fields are passed, so queue and hunt group
				// membership are tracked separately.
				AddingToSelectedListFiltered(dualGridHuntGroupMembershipControl, addedHuntgroups, m_currentPageMemberForHuntGroup, m_currentPageNonMemberForHuntGroup, GridEntityType.HuntGroup, ref m_HuntGroupMembersDirty, DataSource.UnassignedHuntGroups, DataSource.AssignedHuntGroups);

				//update the paging controls for the membership grids
				//set the membership controls
				if (DataSource.UnassignedHuntGroups.Count == 0)
				{
					// When the visible non-members page of hunt groups is empty, its count is
					// reset and, if more pages exist, another page is loaded in its place.
					dualGridHuntGroupMembershipControl.NonMembersPagingControl.SelectedRecordsCount = 0;

					//reload the unassigned huntgroups
					if (DataSource.UnassignedHuntGroups.HasMorePages)
					{
						dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = null;
						DataSource.UnassignedHuntGroups.ClearOrderBy().ClearWhere();
						dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedHuntGroups(dualGridHuntGroupMembershipControl.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				dualGridHuntGroupMembershipControl.MembersPagingControl.Initialize(dualGridHuntGroupMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedHuntGroups.Count, DataSource.TotalNumberOfAssignedHuntGroups(), DataSource.AssignedHuntGroups.HasMorePages);
				dualGridHuntGroupMembershipControl.NonMembersPagingControl.Initialize(dualGridHuntGroupMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedHuntGroups.Count, DataSource.TotalNumberOfUnassignedHuntGroups(), DataSource.UnassignedHuntGroups.HasMorePages);

				DataSource.Validate();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				//end the grid updates
				dualGridHuntGroupMembershipControl.GridMembers.Grid.EndUpdate(true);
				dualGridHuntGroupMembershipControl.GridMembers.Grid.Reinitialize();
				dualGridHuntGroupMembershipControl.GridMembers.Grid.Refresh();

				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.EndUpdate(true);
				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Reinitialize();
				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Hunt group removal runs without the sharing check the queue version makes, so it always
		/// unassigns the items.
		/// </summary>
		private void dualGridHuntGroupMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			try
			{
				dualGridHuntGroupMembershipControl.GridMembers.Grid.BeginUpdate();
				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.BeginUpdate();

				//initialialize the id list
				List<HuntGroup> huntgroupIdList = new List<HuntGroup>();

				//loop through the removed items and append them to the hunt group list
				foreach (object obj in ((List<object>)e.Items))
				{
					HuntGroup huntgroup = (obj as HuntGroup);
					huntgroupIdList.Add(huntgroup);
				}

				//unassign the hunt groups from this callflow
				DataSource.UnassignHuntGroups(huntgroupIdList.ToArray());

				//update the record counts
				HuntGroupCollection huntgroups = DataSource.UnassignedHuntGroups;
				// The unassigned hunt group total rises by the count removed, matching the
				// decrement made when adding.
				huntgroups.TotalNumberOfRecords = huntgroups.TotalNumberOfRecords + huntgroupIdList.Count;

				//set the hunt groups that have been removed
				List<IEntity> removedHuntgroups = new List<IEntity>();
				removedHuntgroups.AddRange(huntgroupIdList);

				RemovingFromSelectedListFiltered(dualGridHuntGroupMembershipControl, removedHuntgroups, m_currentPageMemberForHuntGroup, m_currentPageNonMemberForHuntGroup, GridEntityType.HuntGroup, ref m_HuntGroupMembersDirty, DataSource.UnassignedHuntGroups, DataSource.AssignedHuntGroups);

				//update the paging controls for the membership grids
				//set the membership controls
				if (DataSource.AssignedHuntGroups.Count == 0)
				{
					// Same empty-page handling as for queues, applied to the assigned hunt groups.
					dualGridHuntGroupMembershipControl.MembersPagingControl.SelectedRecordsCount = 0;

					//reload the assigned huntgroups
					if (DataSource.AssignedHuntGroups.HasMorePages)
					{
						dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = null;
						DataSource.AssignedHuntGroups.ClearOrderBy().ClearWhere();
						dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedHuntGroups(dualGridHuntGroupMembershipControl.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				dualGridHuntGroupMembershipControl.MembersPagingControl.Initialize(dualGridHuntGroupMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedHuntGroups.Count, DataSource.TotalNumberOfAssignedHuntGroups(), DataSource.AssignedHuntGroups.HasMorePages);
				dualGridHuntGroupMembershipControl.NonMembersPagingControl.Initialize(dualGridHuntGroupMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedHuntGroups.Count, DataSource.TotalNumberOfUnassignedHuntGroups(), DataSource.UnassignedHuntGroups.HasMorePages);
				// Validation runs after both pagers are reset, so it sees the final hunt group
				// assignment.
				DataSource.Validate();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// The finally block resumes both hunt group grids even when an exception was shown
				// above.
				dualGridHuntGroupMembershipControl.GridMembers.Grid.EndUpdate(true);
				dualGridHuntGroupMembershipControl.GridMembers.Grid.Reinitialize();
				dualGridHuntGroupMembershipControl.GridMembers.Grid.Refresh();

				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.EndUpdate(true);
				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Reinitialize();
				dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Lets the column at index ColCount - 2 take up whatever width the other columns to its
		/// left leave in the grid's client area.
		/// </summary>
		private void Model_QueryColWidth(object sender, GridRowColSizeEventArgs e)
		{
			GridTableModel model = (sender as GridTableModel);
			GridControlBase grid = model.ActiveGridView;

			if (model != null && grid != null)
			{
				// The value is compared with e.Index, which here is the index of the column whose
				// width is being queried.
				int stubRowIndex = model.ColCount - 2;

				if (e.Index == stubRowIndex)
				{
					// Sums columns 0 through stubRowIndex - 1; e.g. ColCount 6 gives index 4, and
					// with columns 0–3 totalling 300 in a 500-wide client area, e.Size becomes
					// 200.
					int totalWidth = model.ColCount > 0 ? model.ColWidths.GetTotal(0, stubRowIndex - 1) : 0;
					e.Size = grid.ClientRectangle.Width - totalWidth;
					// Setting Handled makes the grid use this computed size instead of the stored
					// width for that column.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Suspends both grids of the hunt group, port and media server membership controls; the
		/// queue control is not included.
		/// </summary>
		private void BeginUpdateDualMembershipGrid()
		{
			dualGridHuntGroupMembershipControl.GridMembers.Grid.BeginUpdate();
			dualGridHuntGroupMembershipControl.GridNonMembers.Grid.BeginUpdate();

			dualGridPortMembershipControl.GridMembers.Grid.BeginUpdate();
			dualGridPortMembershipControl.GridNonMembers.Grid.BeginUpdate();

			dualGridMediaServerMembershipControl.GridMembers.Grid.BeginUpdate();
			dualGridMediaServerMembershipControl.GridNonMembers.Grid.BeginUpdate();
		}

		/// <summary>
		/// This resumes the members and non-members grids suspended by
		/// BeginUpdateDualMembershipGrid.
		/// </summary>
		private void EndUpdateDualMembershipGrid()
		{
			// Each grid is resumed, then reinitialized and refreshed, in the same order as the
			// handlers' finally blocks.
			dualGridHuntGroupMembershipControl.GridMembers.Grid.EndUpdate(true);
			dualGridHuntGroupMembershipControl.GridMembers.Grid.Reinitialize();
			dualGridHuntGroupMembershipControl.GridMembers.Grid.Refresh();
			dualGridHuntGroupMembershipControl.GridNonMembers.Grid.EndUpdate(true);
			dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Reinitialize();
			dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Refresh();

			dualGridPortMembershipControl.GridMembers.Grid.EndUpdate(true);
			dualGridPortMembershipControl.GridMembers.Grid.Reinitialize();
			dualGridPortMembershipControl.GridMembers.Grid.Refresh();
			dualGridPortMembershipControl.GridNonMembers.Grid.EndUpdate(true);
			dualGridPortMembershipControl.GridNonMembers.Grid.Reinitialize();
			dualGridPortMembershipControl.GridNonMembers.Grid.Refresh();

			dualGridMediaServerMembershipControl.GridMembers.Grid.EndUpdate(true);
			dualGridMediaServerMembershipControl.GridMembers.Grid.Reinitialize();
			dualGridMediaServerMembershipControl.GridMembers.Grid.Refresh();
			dualGridMediaServerMembershipControl.GridNonMembers.Grid.EndUpdate(true);
			dualGridMediaServerMembershipControl.GridNonMembers.Grid.Reinitialize();
			dualGridMediaServerMembershipControl.GridNonMembers.Grid.Refresh();
		}

		#region Paging

		//handle nav through search results
		private void PagingControl_NavigationWithSearchResults(DualGridMembershipControl dgmc, GroupingFilteredList gfl, GridMembershipType gridType, PagingControl pagingControl, ref IEntityCollection searchResults, PagingEventArgs e, ref int pageNumber)
		{
			//rebuild the request
			PerformSearchEventArgs searchArgs = gfl.BuildSearchRequest();

			//perform the search 
			if (gridType == GridMembershipType.Members)
			{
				// The search runs against the assigned ports for the members grid and the
				// unassigned ports otherwise; the result replaces searchResults through the ref.
				PerformMembershipSearch(searchArgs, ref searchResults, gfl, DataSource.AssignedPorts);
			}
			else
			{
				// gfl supplies both the rebuilt search request and the grid whose binding is
				// replaced below.
				PerformMembershipSearch(searchArgs, ref searchResults, gfl, DataSource.UnassignedPorts);
			}

			//begin updates
			gfl.Grid.BeginUpdate();

			//clear the grid
			gfl.Grid.DataSource = null;

			//load the specified page
			int recordCount = (searchResults.Load(e.PageIndex, -1)).Count;
			
			// recordCount comes from loading the requested page with a size of -1 and is used as
			// the total below; this second load fills searchResults at the configured page size
			// before it is bound.
			searchResults.Load(e.PageIndex, App.Options.PageSize);
			// The pager is then initialized with the previous pageNumber unless page 1 was
			// requested, and pageNumber is updated only after that.
			gfl.Grid.DataSource = searchResults;

			//end updates
			gfl.Grid.EndUpdate(true);

			//update the page controls
			pagingControl.Initialize(e.PageIndex == 1 ? e.PageIndex : pageNumber, searchResults.Count, recordCount, (recordCount > searchResults.Count));

			//set the current page number
			pageNumber = e.PageIndex;

			//set the number of pages
			int numPages = recordCount / App.Options.PageSize;
			// Page count is a ceiling division: 45 records at a page size of 20 gives 2 pages plus
			// 1 for the remainder, so 3, and page 3 reports no more pages.
			if ((recordCount % App.Options.PageSize) != 0)
			{
				numPages += 1;
			}

			//has more pages
			e.HasMorePages = (e.PageIndex < numPages);

			//set the paging back to the search control
			e.RecordCount = searchResults.Count;
			// RecordCount is the size of the loaded page and TotalRecordCount is the full search
			// total, and both go back to the search control through the event args.
			e.TotalRecordCount = recordCount;
		}

		/// <summary>
		/// Runs a search over the assigned hunt groups, shows its first page in the members grid
		/// and sizes the members pager from the results.
		/// </summary>
		private void HuntGroupMembers_PerformSearch(object sender, PerformSearchEventArgs e)
		{
			//get the search results
			PerformMembershipSearch(e, ref m_HuntGroupMembersSearchResults, dualGridHuntGroupMembershipControl.GridMembers, DataSource.AssignedHuntGroups);
			// The grid is detached before the first page is loaded and synchronized, and rebound
			// only afterwards.
			dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = null;
			// SynchronizeAssignedHuntGroup is called with false on that first page, and its
			// returned count is subtracted from the pager total below.
			int numUnsaved = DataSource.SynchronizeAssignedHuntGroup(m_HuntGroupMembersSearchResults.Load(1, App.Options.PageSize) as HuntGroupCollection, false);
			
			//set the result in the grid
			dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = m_HuntGroupMembersSearchResults;
			if (dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource == null)
			{
				// With nothing bound, the pager shows page 1 with no records and a total of -1.
				dualGridHuntGroupMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
			}
			else
			{
				// The total shown excludes the synchronized count; e.g. 30 matching records with 2
				// reported gives a total of 28.
				dualGridHuntGroupMembershipControl.MembersPagingControl.Initialize(1, m_HuntGroupMembersSearchResults.Count, m_HuntGroupMembersSearchResults.TotalNumberOfRecords - numUnsaved);
			}
		}
		
		#endregion
	}
}
