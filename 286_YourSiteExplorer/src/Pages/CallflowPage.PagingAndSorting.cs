/*
 * Pages the member and non-member grids of four dual-grid membership editors (hunt groups, ports,
 * media servers and queues), and keeps their data sources in step when a column sort changes. Each
 * grid has a navigation handler. When a search is active on that grid, the handler passes the move
 * to the shared search-result pager along with that grid's result and current-page fields.
 * Otherwise it reloads one page of the matching DataSource list and rebinds the grid inside
 * BeginUpdate/EndUpdate. For each editor, a Changed handler rebuilds both lists with the new sort,
 * and a Changing handler clears selections in both grids before the sort applies.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Linq;


using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Xml.Utilities.Workflow;

using ComponentFactory.Krypton.Toolkit;

using CsvHelper;

using Microsoft.Win32;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using YourSiteExplorer.ObjectModel;

using EO.WebBrowser;
using EO.WebBrowser.Wpf;

using NAudio.Wave;
using Syncfusion.Grouping;
using jaltaRen.CustomControls;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CallflowPage : WorkflowBasePage
    {
        /// <summary>
        /// Fills the hunt-group member grid for the page the pager asks for and reports record
        /// counts back through the same PagingEventArgs. Setting e.Cancel tells the pager to reject
        /// the move.
        /// </summary>
        private void HuntGroupMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            // Search and plain paging use separate state, so the search path never touches
            // DataSource.AssignedHuntGroups or its load call.
            if (isSearchCriteriaPresent(dualGridHuntGroupMembershipControl.GridMembers))
            {
                // Both fields are passed by ref so the search pager can replace the cached result
                // set and record the page it moved to.
                PagingControl_NavigationWithSearchResults(dualGridHuntGroupMembershipControl,dualGridHuntGroupMembershipControl.GridMembers, GridMembershipType.Member, dualGridHuntGroupMembershipControl.MembersPagingControl, ref m_HuntGroupMembersSearchResults, e, ref  m_currentPageMemberForHuntGroup);
            }
            else
            {
                try
                {
                    // Batches the unbind, reload and rebind into one repaint; the finally block
                    // always ends it, even on failure.
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.BeginUpdate();
                    // Unbinds the grid first so it does not read the list while
                    // LoadAssignedHuntGroups refills it.
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = null;

                    // A page is only loaded into a list that already exists; this handler never
                    // creates it, so a null list leads straight to the cancel branch below.
                    if (DataSource.AssignedHuntGroups != null)
                    {
                        DataSource.LoadAssignedHuntGroups(e.PageIndex, App.Options.PageSize);
                        // Updated only after the load returns, so a throwing load leaves the last
                        // good page index in place.
                        m_currentPageMemberForHuntGroup = e.PageIndex;
                    }

                    if (DataSource.AssignedHuntGroups == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        // With no list there is nothing to show, so the move is cancelled and zero
                        // counts are reported.
                        e.Cancel = true;
                    }
                    else
                    {
                        // RecordCount is the size of the loaded page, not of the whole set. For
                        // example, with PageSize 25 and a last page of 7 rows, it is 7.
                        e.RecordCount = DataSource.AssignedHuntGroups.Count;
                        // The full total comes from a separate DataSource call, so it can differ
                        // from the page size. In the example above it might be 57 while
                        // RecordCount is 7.
                        e.TotalRecordCount = DataSource.TotalNumberOfAssignedHuntGroups();
                        // Lets the pager enable or disable its next-page button from the list's
                        // own flag rather than from the counts.
                        e.HasMorePages = DataSource.AssignedHuntGroups.HasMorePages;
                    }

                    // Rebinds even when the list is null, which leaves the grid empty. If anything
                    // above throws, this line is skipped and the grid stays unbound.
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedHuntGroups;
                }
                catch (Exception)
                {
                    // Any failure in loading or counting is swallowed and shown to the pager only
                    // as a cancelled navigation.
                    e.Cancel = true;
                }
                finally
                {
                    // The true argument makes the grid redraw once the batched changes are done.
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Same flow as the member handler, run against the non-member grid, its own search-result
        /// and page fields, and the unassigned hunt-group list.
        /// </summary>
        private void HuntGroupNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridHuntGroupMembershipControl.GridNonMembers))
            {
                // The NonMember type and the non-member pager keep search paging for this grid
                // apart from the member grid's.
                PagingControl_NavigationWithSearchResults(dualGridHuntGroupMembershipControl, dualGridHuntGroupMembershipControl.GridNonMembers, GridMembershipType.NonMember, dualGridHuntGroupMembershipControl.NonMembersPagingControl, ref m_HuntGroupNonMembersSearchResults, e, ref  m_currentPageNonMemberForHuntGroup);
            }
            else
            {
                try
                {
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = null;

                    if (DataSource.UnassignedHuntGroups != null)
                    {
                        // As with members, a null unassigned list is never loaded here and falls
                        // through to the cancel branch.
                        DataSource.LoadUnassignedHuntGroups(e.PageIndex, App.Options.PageSize);
                        m_currentPageNonMemberForHuntGroup = e.PageIndex;
                    }

                    if (DataSource.UnassignedHuntGroups == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.UnassignedHuntGroups.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfUnassignedHuntGroups();
                        // Uses the unassigned-list total, which is counted apart from the assigned
                        // total.
                        e.HasMorePages = DataSource.UnassignedHuntGroups.HasMorePages;
                    }

                    // Bound even when null, which clears the grid.
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedHuntGroups;
                }
                catch (Exception)
                {
                    // Cancels the move on any exception and reports nothing further.
                    e.Cancel = true;
                }
                finally
                {
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds both hunt-group lists after a sort column is added to or removed from either
        /// grid's SortedColumns, then redraws both grids.
        /// </summary>
        private void SortedColumns_ChangedHuntGroup(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Ignores list changes whose item is not a sort column descriptor.
            if (e.Item != null && e.Item is SortColumnDescriptor)
            {
                // Only Add and Remove rebuild the data. Other change kinds on an existing
                // descriptor fall through and do nothing here.
                if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Add || e.Action == Syncfusion.Collections.ListPropertyChangedType.Remove)
                {
                    // update the sort order by columns
                    ColumnSortOrderByColumnsForNonMembersHuntGroup = GetColumnSortInfo(this.dualGridHuntGroupMembershipControl.GridNonMembers, this.DataSource.UnassignedHuntGroups);
                    // Sort info for both grids is captured from the lists still bound, before
                    // InitializeHuntGroupsDataSource replaces them, so a sort on one grid also
                    // records the other grid's current order.
                    ColumnSortOrderByColumnsForMembersHuntGroup = GetColumnSortInfo(this.dualGridHuntGroupMembershipControl.GridMembers, this.DataSource.AssignedHuntGroups);

                    // Both grids are frozen before the rebuild because it replaces the data under
                    // both of them.
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    // regenerate the data-source
                    InitializeHuntGroupsDataSource();

                    // Each grid is ended, reinitialized and refreshed in turn: members first, then
                    // non-members.
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridHuntGroupMembershipControl.GridMembers.Grid.Refresh();

                    // Non-member grid goes through the same end, reinitialize and refresh steps
                    // after the member grid.
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Runs before a sort change on either hunt-group grid is applied, dropping both selections
        /// and resetting both grids.
        /// </summary>
        private void SortedColumns_ChangingHuntGroup(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Detaches this handler from both grids first, so any Changing event raised by
            // clearing or reinitializing cannot re-enter it.
            dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingHuntGroup;
            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingHuntGroup;

            try
            {
                // Selections are cleared in both grids, since the coming rebuild replaces the
                // records they point at.
                dualGridHuntGroupMembershipControl.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Table.SelectedRecords.Clear();
                // Reinitialize resets both grids while they still show the old data.
                dualGridHuntGroupMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Reattached in finally, so the handler stays wired even if clearing or
                // reinitializing throws; the exception still propagates. A -= followed by += keeps
                // one subscription per grid.
                dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingHuntGroup;
                dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingHuntGroup;
            }
        }

        /// <summary>
        /// Port member paging; same flow as the hunt-group member handler, over
        /// DataSource.AssignedPorts and the port fields.
        /// </summary>
        private void PortMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridPortMembershipControl.GridMembers))
            {
                // Port search paging keeps its own result set and current page, apart from the
                // hunt-group ones.
                PagingControl_NavigationWithSearchResults(dualGridPortMembershipControl, dualGridPortMembershipControl.GridMembers, GridMembershipType.Member, dualGridPortMembershipControl.MembersPagingControl, ref m_PortMembersSearchResults, e, ref  m_currentPageMemberForPort);
            }
            else
            {
                try
                {
                    dualGridPortMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridPortMembershipControl.GridMembers.Grid.DataSource = null;

                    if (DataSource.AssignedPorts != null)
                    {
                        // Loads one page of App.Options.PageSize rows into the assigned-port list;
                        // a null list is skipped.
                        DataSource.LoadAssignedPorts(e.PageIndex, App.Options.PageSize);
                        m_currentPageMemberForPort = e.PageIndex;
                    }

                    if (DataSource.AssignedPorts == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        // No port list means zero counts and a cancelled move.
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.AssignedPorts.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfAssignedPorts();
                        // Paging relies on the list's HasMorePages flag and the separate total
                        // count.
                        e.HasMorePages = DataSource.AssignedPorts.HasMorePages;
                    }

                    // Rebound after counting; an exception earlier skips this and leaves the grid
                    // unbound.
                    dualGridPortMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedPorts;
                }
                catch (Exception)
                {
                    // Failures surface only as a cancelled navigation.
                    e.Cancel = true;
                }
                finally
                {
                    // Always ends the batch begun before the unbind.
                    dualGridPortMembershipControl.GridMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Port non-member paging over DataSource.UnassignedPorts, mirroring the member handler.
        /// </summary>
        private void PortNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridPortMembershipControl.GridNonMembers))
            {
                PagingControl_NavigationWithSearchResults(dualGridPortMembershipControl, dualGridPortMembershipControl.GridNonMembers, GridMembershipType.NonMember, dualGridPortMembershipControl.NonMembersPagingControl, ref m_PortNonMembersSearchResults, e, ref  m_currentPageNonMemberForPort);
            }
            else
            {
                try
                {
                    dualGridPortMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = null;

                    if (DataSource.UnassignedPorts != null)
                    {
                        // The page index is stored only after a successful load.
                        DataSource.LoadUnassignedPorts(e.PageIndex, App.Options.PageSize);
                        m_currentPageNonMemberForPort = e.PageIndex;
                    }

                    if (DataSource.UnassignedPorts == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.UnassignedPorts.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfUnassignedPorts();
                        // The pager's next-page state comes from the unassigned-port list.
                        e.HasMorePages = DataSource.UnassignedPorts.HasMorePages;
                    }

                    dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedPorts;
                }
                catch (Exception)
                {
                    // Any exception cancels the move.
                    e.Cancel = true;
                }
                finally
                {
                    dualGridPortMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds both port lists when a sort column is added to or removed from either port
        /// grid.
        /// </summary>
        private void SortedColumns_ChangedPort(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            if (e.Item != null && e.Item is SortColumnDescriptor)
            {
                // Other change kinds do not rebuild anything.
                if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Add || e.Action == Syncfusion.Collections.ListPropertyChangedType.Remove)
                {
                    // update the sort order by columns
                    ColumnSortOrderByColumnsForNonMembersPort = GetColumnSortInfo(this.dualGridPortMembershipControl.GridNonMembers, this.DataSource.UnassignedPorts);
                    // Sort info for both grids is read from the current lists before
                    // InitializePortsDataSource replaces them.
                    ColumnSortOrderByColumnsForMembersPort = GetColumnSortInfo(this.dualGridPortMembershipControl.GridMembers, this.DataSource.AssignedPorts);

                    // Both grids are frozen for the rebuild and released one at a time below.
                    dualGridPortMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridPortMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    // regenerate the data-source
                    InitializePortsDataSource();

                    dualGridPortMembershipControl.GridMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridPortMembershipControl.GridMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridPortMembershipControl.GridMembers.Grid.Refresh();

                    // Non-member port grid is released, reinitialized and refreshed after the
                    // member grid.
                    dualGridPortMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridPortMembershipControl.GridNonMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridPortMembershipControl.GridNonMembers.Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Clears selections and resets both port grids ahead of a sort change on either of them.
        /// </summary>
        private void SortedColumns_ChangingPort(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Unhooks from both grids so the reset cannot re-raise this handler.
            dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingPort;
            dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingPort;

            try
            {
                // Selections in both grids are dropped, whichever grid's sort is changing.
                dualGridPortMembershipControl.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridPortMembershipControl.GridNonMembers.Grid.Table.SelectedRecords.Clear();
                dualGridPortMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridPortMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Re-hooked in finally so the handler survives a failed reset.
                dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingPort;
                dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingPort;
            }
        }

        /// <summary>
        /// Media-server member paging, the same flow as the other member handlers, over
        /// DataSource.AssignedMediaServers.
        /// </summary>
        private void MediaServerMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridMediaServerMembershipControl.GridMembers))
            {
                PagingControl_NavigationWithSearchResults(dualGridMediaServerMembershipControl, dualGridMediaServerMembershipControl.GridMembers, GridMembershipType.Member, dualGridMediaServerMembershipControl.MembersPagingControl, ref m_MediaServerMembersSearchResults, e, ref  m_currentPageMemberForMediaServer);
            }
            else
            {
                try
                {
                    dualGridMediaServerMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = null;

                    if (DataSource.AssignedMediaServers != null)
                    {
                        // A page is loaded only into an existing list; a null list is left null.
                        DataSource.LoadAssignedMediaServers(e.PageIndex, App.Options.PageSize);
                        m_currentPageMemberForMediaServer = e.PageIndex;
                    }

                    if (DataSource.AssignedMediaServers == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        // A missing list cancels navigation with zero counts.
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.AssignedMediaServers.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfAssignedMediaServers();
                        // Next-page state comes from the loaded list, not from the counts.
                        e.HasMorePages = DataSource.AssignedMediaServers.HasMorePages;
                    }

                    dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedMediaServers;
                }
                catch (Exception)
                {
                    e.Cancel = true;
                }
                finally
                {
                    // Ends the batch update whether the load succeeded or not.
                    dualGridMediaServerMembershipControl.GridMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Media-server non-member paging over DataSource.UnassignedMediaServers.
        /// </summary>
        private void MediaServerNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridMediaServerMembershipControl.GridNonMembers))
            {
                PagingControl_NavigationWithSearchResults(dualGridMediaServerMembershipControl, dualGridMediaServerMembershipControl.GridNonMembers, GridMembershipType.NonMember, dualGridMediaServerMembershipControl.NonMembersPagingControl, ref m_MediaServerNonMembersSearchResults, e, ref  m_currentPageNonMemberForMediaServer);
            }
            else
            {
                try
                {
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = null;

                    if (DataSource.UnassignedMediaServers != null)
                    {
                        // Same page size from App.Options as the member grid.
                        DataSource.LoadUnassignedMediaServers(e.PageIndex, App.Options.PageSize);
                        m_currentPageNonMemberForMediaServer = e.PageIndex;
                    }

                    if (DataSource.UnassignedMediaServers == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.UnassignedMediaServers.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfUnassignedMediaServers();
                        // The total for non-members comes from its own count call.
                        e.HasMorePages = DataSource.UnassignedMediaServers.HasMorePages;
                    }

                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedMediaServers;
                }
                catch (Exception)
                {
                    e.Cancel = true;
                }
                finally
                {
                    // Batch always ended with a repaint.
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds both media-server lists when either grid gains or loses a sort column.
        /// </summary>
        private void SortedColumns_ChangedMediaServer(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            if (e.Item != null && e.Item is SortColumnDescriptor)
            {
                // Add and Remove are the only actions that trigger the rebuild.
                if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Add || e.Action == Syncfusion.Collections.ListPropertyChangedType.Remove)
                {
                    // update the sort order by columns
                    ColumnSortOrderByColumnsForNonMembersMediaServer = GetColumnSortInfo(this.dualGridMediaServerMembershipControl.GridNonMembers, this.DataSource.UnassignedMediaServers);
                    // Both sort-info fields are taken from the old lists before
                    // InitializeMediaServersDataSource runs.
                    ColumnSortOrderByColumnsForMembersMediaServer = GetColumnSortInfo(this.dualGridMediaServerMembershipControl.GridMembers, this.DataSource.AssignedMediaServers);

                    dualGridMediaServerMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    // regenerate the data-source
                    InitializeMediaServersDataSource();

                    // The member grid is released and refreshed before the non-member grid.
                    dualGridMediaServerMembershipControl.GridMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridMediaServerMembershipControl.GridMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridMediaServerMembershipControl.GridMembers.Grid.Refresh();

                    // The non-member grid is released and refreshed last.
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridMediaServerMembershipControl.GridNonMembers.Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Resets both media-server grids and their selections before a sort change on either is
        /// applied.
        /// </summary>
        private void SortedColumns_ChangingMediaServer(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Detached first so the reset cannot recurse into this handler.
            dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingMediaServer;
            dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingMediaServer;

            try
            {
                // Clears stale selections in both grids before the rebuild.
                dualGridMediaServerMembershipControl.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.Table.SelectedRecords.Clear();
                dualGridMediaServerMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Restored in finally even if the reset throws.
                dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingMediaServer;
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingMediaServer;
            }
        }

        /// <summary>
        /// Queue member paging, the same flow as the other member handlers, over
        /// DataSource.AssignedQueues.
        /// </summary>
        private void QueueMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridQueueMembershipControl.GridMembers))
            {
                PagingControl_NavigationWithSearchResults(dualGridQueueMembershipControl, dualGridQueueMembershipControl.GridMembers, GridMembershipType.Member, dualGridQueueMembershipControl.MembersPagingControl, ref m_QueueMembersSearchResults, e, ref  m_currentPageMemberForQueue);
            }
            else
            {
                try
                {
                    dualGridQueueMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridQueueMembershipControl.GridMembers.Grid.DataSource = null;

                    if (DataSource.AssignedQueues != null)
                    {
                        // Loads the requested page only when the assigned-queue list exists.
                        DataSource.LoadAssignedQueues(e.PageIndex, App.Options.PageSize);
                        m_currentPageMemberForQueue = e.PageIndex;
                    }

                    if (DataSource.AssignedQueues == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        // Cancels with zero counts when no queue list is present.
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.AssignedQueues.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfAssignedQueues();
                        // Paging state comes from the queue list's own HasMorePages flag.
                        e.HasMorePages = DataSource.AssignedQueues.HasMorePages;
                    }

                    dualGridQueueMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedQueues;
                }
                catch (Exception)
                {
                    e.Cancel = true;
                }
                finally
                {
                    // Always ends the batch update begun at the top.
                    dualGridQueueMembershipControl.GridMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Queue non-member paging over DataSource.UnassignedQueues, mirroring the member handler.
        /// </summary>
        private void QueueNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            if (isSearchCriteriaPresent(dualGridQueueMembershipControl.GridNonMembers))
            {
                PagingControl_NavigationWithSearchResults(dualGridQueueMembershipControl, dualGridQueueMembershipControl.GridNonMembers, GridMembershipType.NonMember, dualGridQueueMembershipControl.NonMembersPagingControl, ref m_QueueNonMembersSearchResults, e, ref  m_currentPageNonMemberForQueue);
            }
            else
            {
                try
                {
                    dualGridQueueMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = null;

                    if (DataSource.UnassignedQueues != null)
                    {
                        // The current page is stored only after the load returns without error.
                        DataSource.LoadUnassignedQueues(e.PageIndex, App.Options.PageSize);
                        m_currentPageNonMemberForQueue = e.PageIndex;
                    }

                    if (DataSource.UnassignedQueues == null)
                    {
                        e.RecordCount = 0;
                        e.TotalRecordCount = 0;
                        e.Cancel = true;
                    }
                    else
                    {
                        e.RecordCount = DataSource.UnassignedQueues.Count;
                        e.TotalRecordCount = DataSource.TotalNumberOfUnassignedQueues();
                        // Next-page state for non-members comes from the unassigned-queue list.
                        e.HasMorePages = DataSource.UnassignedQueues.HasMorePages;
                    }

                    dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedQueues;
                }
                catch (Exception)
                {
                    e.Cancel = true;
                }
                finally
                {
                    // Ends the update, repainting the grid in every outcome.
                    dualGridQueueMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds both queue lists when a sort column is added to or removed from either queue
        /// grid.
        /// </summary>
        private void SortedColumns_ChangedQueue(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            if (e.Item != null && e.Item is SortColumnDescriptor)
            {
                // Other change types leave the lists untouched.
                if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Add || e.Action == Syncfusion.Collections.ListPropertyChangedType.Remove)
                {
                    // update the sort order by columns
                    ColumnSortOrderByColumnsForNonMembersQueue = GetColumnSortInfo(this.dualGridQueueMembershipControl.GridNonMembers, this.DataSource.UnassignedQueues);
                    // Both sort orders are captured before InitializeQueuesDataSource replaces the
                    // lists.
                    ColumnSortOrderByColumnsForMembersQueue = GetColumnSortInfo(this.dualGridQueueMembershipControl.GridMembers, this.DataSource.AssignedQueues);

                    dualGridQueueMembershipControl.GridMembers.Grid.BeginUpdate();
                    dualGridQueueMembershipControl.GridNonMembers.Grid.BeginUpdate();
                    // regenerate the data-source
                    InitializeQueuesDataSource();

                    // The member grid is released, reinitialized and refreshed first.
                    dualGridQueueMembershipControl.GridMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridQueueMembershipControl.GridMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridQueueMembershipControl.GridMembers.Grid.Refresh();

                    // The non-member grid follows with the same three steps.
                    dualGridQueueMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                    // re-conf the grid
                    dualGridQueueMembershipControl.GridNonMembers.Grid.Reinitialize();

                    // force a refresh
                    dualGridQueueMembershipControl.GridNonMembers.Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Clears selections and resets both queue grids ahead of a sort change on either.
        /// </summary>
        private void SortedColumns_ChangingQueue(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Detached from both grids to block re-entry during the reset.
            dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingQueue;
            dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingQueue;

            try
            {
                // Selections in both grids are cleared, since the lists are about to be rebuilt.
                dualGridQueueMembershipControl.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridQueueMembershipControl.GridNonMembers.Grid.Table.SelectedRecords.Clear();
                dualGridQueueMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridQueueMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Re-attached in finally, keeping one subscription per grid.
                dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingQueue;
                dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingQueue;
            }
        }
    }
}
