/*
 * Wires the page's four dual-list membership editors, for hunt groups, ports, media servers and
 * queues, to the page's handlers after the base page has hooked its own. Each editor pairs a
 * members grid with a non-members grid and gives each one a paging control. Every editor gets the
 * same set of subscriptions: add and remove moves, column width and cell style queries, search and
 * search reset, first/next/previous paging, and sort changes. The width and style handlers are
 * shared by all eight grids. Search and paging handlers are separate per entity type and per side,
 * while the sort handlers are per entity type but shared by both sides. Each block runs only when
 * that editor's non-members grid exists, and because every += adds another subscription,
 * hookEvents needs to run only once per page instance or each handler would fire once per call.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Threading;

// Contact Center assemblies...
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;

namespace YourSiteExplorer.Pages
{
	/// <summary>
	/// Interaction logic for CallflowPage.xaml
	/// </summary>
	public partial class CallflowPage : WorkflowBasePage
	{
		#region Protected methods

		/// <summary>
		/// Hooks event handlers up to controls on the panel.
		/// </summary>
		protected override void hookEvents()
		{
			// Calling the base first keeps the subscriptions WorkflowBasePage makes for itself.
			// Multicast delegates run in the order they were added, so on any event both classes
			// subscribe to, the base handler runs before the ones below.
			base.hookEvents();

			// Set a few event handlers against the membership controls...
			if (this.dualGridHuntGroupMembershipControl.GridNonMembers != null)
			{
				// Move notifications come from the dual control as a whole, not from either grid.
				// Each direction has its own handler, so adding a hunt group member and removing
				// one can be handled differently.
				this.dualGridHuntGroupMembershipControl.AddingToSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridHuntGroupMembershipControl_AddingToSelectedList);
				this.dualGridHuntGroupMembershipControl.RemovingFromSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridHuntGroupMembershipControl_RemovingFromSelectedList);

				// QueryColWidth is a grid-model event raised when a column's width is needed,
				// which lets Model_QueryColWidth size columns on demand. It is hooked on the
				// underlying TableControl model of both grids, and the same handler serves all
				// eight grids on this page. Any width rule it applies therefore has to suit hunt
				// groups, ports, media servers and queues alike.
				this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);
				this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);

				// QueryCellStyleInfo is raised per cell on the grouping table so that
				// DualMembershipGrids_Table_QueryCellStyleInfo can set each cell's style. Like the
				// width handler, it is shared by both lists of every editor, so it cannot assume
				// which entity type a cell belongs to without looking at the sender or the cell.
				this.dualGridHuntGroupMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
				this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);

				// Searches on the members grid and on the non-members grid go to separate
				// handlers, so each list's filter is handled for its own side. SearchReset has its
				// own handler to return that list to its unfiltered state.
				this.dualGridHuntGroupMembershipControl.GridMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.HuntGroupMembers_PerformSearch);
				this.dualGridHuntGroupMembershipControl.GridMembers.SearchReset += new EventHandler<EventArgs>(this.HuntGroupMembers_SearchReset);

				// The non-members side mirrors the members side with its own search and reset
				// pair, which keeps the two lists' filters independent of each other.
				this.dualGridHuntGroupMembershipControl.GridNonMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.HuntGroupNonMembers_PerformSearch);
				this.dualGridHuntGroupMembershipControl.GridNonMembers.SearchReset += new EventHandler<EventArgs>(this.HuntGroupNonMembers_SearchReset);

				// First, next and previous page requests from the members pager all go to one
				// handler, so any difference between them must be read from the sender or
				// PagingEventArgs. The non-members pager below gets a separate handler, which
				// keeps each list's page position apart.
				this.dualGridHuntGroupMembershipControl.MembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.HuntGroupMembersPagingControl_Navigation);
				this.dualGridHuntGroupMembershipControl.MembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.HuntGroupMembersPagingControl_Navigation);
				this.dualGridHuntGroupMembershipControl.MembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.HuntGroupMembersPagingControl_Navigation);

				this.dualGridHuntGroupMembershipControl.NonMembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.HuntGroupNonMembersPagingControl_Navigation);
				this.dualGridHuntGroupMembershipControl.NonMembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.HuntGroupNonMembersPagingControl_Navigation);
				this.dualGridHuntGroupMembershipControl.NonMembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.HuntGroupNonMembersPagingControl_Navigation);

				// Changed on the SortedColumns collection fires after the set of sort columns is
				// altered. Both grids of this editor share SortedColumns_ChangedHuntGroup, so that
				// handler serves a sort on either list.
				this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedHuntGroup);
				this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedHuntGroup);

				// Changing is the matching notification raised before the sorted columns are
				// altered, so SortedColumns_ChangingHuntGroup sees the sort as it was. It is
				// hooked separately from Changed because the two fire at different points.
				this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingHuntGroup);
				this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingHuntGroup);
			}

			// The Ports grid...
			if (this.dualGridPortMembershipControl.GridNonMembers != null)
			{
				// The ports editor repeats the hunt group wiring with its own move handlers. Its
				// block is guarded only by its own non-members grid, so a missing ports grid skips
				// just this block and leaves the other three editors wired.
				this.dualGridPortMembershipControl.AddingToSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridPortMembershipControl_AddingToSelectedList);
				this.dualGridPortMembershipControl.RemovingFromSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridPortMembershipControl_RemovingFromSelectedList);

				// These are the same shared width and style handlers as the hunt group grids use,
				// so a change to either handler affects the port lists too.
				this.dualGridPortMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);
				this.dualGridPortMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);

				this.dualGridPortMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
				this.dualGridPortMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);

				// Search and reset handlers for ports are separate per side, as for hunt groups,
				// and are specific to ports, so port filtering never goes through the hunt group
				// handlers.
				this.dualGridPortMembershipControl.GridMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.PortMembers_PerformSearch);
				this.dualGridPortMembershipControl.GridMembers.SearchReset += new EventHandler<EventArgs>(this.PortMembers_SearchReset);

				this.dualGridPortMembershipControl.GridNonMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.PortNonMembers_PerformSearch);
				this.dualGridPortMembershipControl.GridNonMembers.SearchReset += new EventHandler<EventArgs>(this.PortNonMembers_SearchReset);

				// All three navigation requests of the port members pager reach one handler, and
				// the non-members pager uses its own.
				this.dualGridPortMembershipControl.MembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.PortMembersPagingControl_Navigation);
				this.dualGridPortMembershipControl.MembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.PortMembersPagingControl_Navigation);
				this.dualGridPortMembershipControl.MembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.PortMembersPagingControl_Navigation);

				this.dualGridPortMembershipControl.NonMembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.PortNonMembersPagingControl_Navigation);
				this.dualGridPortMembershipControl.NonMembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.PortNonMembersPagingControl_Navigation);
				this.dualGridPortMembershipControl.NonMembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.PortNonMembersPagingControl_Navigation);

				// The port editor's two grids share one Changed and one Changing sort handler, and
				// these are separate from every other entity type's sort handlers.
				this.dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedPort);
				this.dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedPort);

				this.dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingPort);
				this.dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingPort);
			}

			// The Media servers grid...
			if (this.dualGridMediaServerMembershipControl.GridNonMembers != null)
			{
				// Media server lists get the same wiring: move, search, paging and sort handlers
				// of their own, plus the shared width and style handlers.
				this.dualGridMediaServerMembershipControl.AddingToSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridMediaServerMembershipControl_AddingToSelectedList);
				this.dualGridMediaServerMembershipControl.RemovingFromSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridMediaServerMembershipControl_RemovingFromSelectedList);

				this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);
				this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);

				this.dualGridMediaServerMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
				this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);

				// As in the other editors, members and non-members searches go to separate
				// handlers, each paired with its own reset handler.
				this.dualGridMediaServerMembershipControl.GridMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.MediaServerMembers_PerformSearch);
				this.dualGridMediaServerMembershipControl.GridMembers.SearchReset += new EventHandler<EventArgs>(this.MediaServerMembers_SearchReset);

				this.dualGridMediaServerMembershipControl.GridNonMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.MediaServerNonMembers_PerformSearch);
				this.dualGridMediaServerMembershipControl.GridNonMembers.SearchReset += new EventHandler<EventArgs>(this.MediaServerNonMembers_SearchReset);

				// Member and non-member paging for media servers each use one handler for first,
				// next and previous.
				this.dualGridMediaServerMembershipControl.MembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.MediaServerMembersPagingControl_Navigation);
				this.dualGridMediaServerMembershipControl.MembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.MediaServerMembersPagingControl_Navigation);
				this.dualGridMediaServerMembershipControl.MembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.MediaServerMembersPagingControl_Navigation);

				this.dualGridMediaServerMembershipControl.NonMembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.MediaServerNonMembersPagingControl_Navigation);
				this.dualGridMediaServerMembershipControl.NonMembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.MediaServerNonMembersPagingControl_Navigation);
				this.dualGridMediaServerMembershipControl.NonMembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.MediaServerNonMembersPagingControl_Navigation);

				// Sort notifications from both media server grids, both before and after the
				// change, go to the handlers specific to media servers.
				this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedMediaServer);
				this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedMediaServer);

				this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingMediaServer);
				this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingMediaServer);
			}

			// The Queues grid...
			if (this.dualGridQueueMembershipControl.GridNonMembers != null)
			{
				// The queue editor is wired last and in the same shape. Each editor is wired by
				// its own explicit block with every subscription written out, so a further editor
				// would need a full block of its own.
				this.dualGridQueueMembershipControl.AddingToSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridQueueMembershipControl_AddingToSelectedList);
				this.dualGridQueueMembershipControl.RemovingFromSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridQueueMembershipControl_RemovingFromSelectedList);

				this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);
				this.dualGridQueueMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.Model_QueryColWidth);

				this.dualGridQueueMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
				this.dualGridQueueMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);

				// Queue search and reset handlers are split by side, like the others.
				this.dualGridQueueMembershipControl.GridMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.QueueMembers_PerformSearch);
				this.dualGridQueueMembershipControl.GridMembers.SearchReset += new EventHandler<EventArgs>(this.QueueMembers_SearchReset);

				this.dualGridQueueMembershipControl.GridNonMembers.PerformSearch += new EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.QueueNonMembers_PerformSearch);
				this.dualGridQueueMembershipControl.GridNonMembers.SearchReset += new EventHandler<EventArgs>(this.QueueNonMembers_SearchReset);

				// Queue paging likewise sends the three navigation events of each pager to one
				// handler per pager.
				this.dualGridQueueMembershipControl.MembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.QueueMembersPagingControl_Navigation);
				this.dualGridQueueMembershipControl.MembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.QueueMembersPagingControl_Navigation);
				this.dualGridQueueMembershipControl.MembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.QueueMembersPagingControl_Navigation);

				this.dualGridQueueMembershipControl.NonMembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(this.QueueNonMembersPagingControl_Navigation);
				this.dualGridQueueMembershipControl.NonMembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(this.QueueNonMembersPagingControl_Navigation);
				this.dualGridQueueMembershipControl.NonMembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(this.QueueNonMembersPagingControl_Navigation);

				// Queue sort Changed and Changing handlers are shared by both queue grids,
				// matching the pattern of the other three editors.
				this.dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedQueue);
				this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedQueue);

				this.dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingQueue);
				this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingQueue);
			}
		}

		#endregion
	}
}
