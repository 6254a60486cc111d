/*
 * Event handlers that run searches and search resets on the member and non-member grids of four
 * dual-grid membership controls: hunt groups, ports, media servers and queues. A search handler
 * calls PerformMembershipSearch to build a filtered, sorted collection into a per-grid field. It
 * then loads a page from that collection, binds the grid to it and sets up that grid's paging
 * control. A reset handler restores the matching shared DataSource collection's ordering, reloads
 * page 1 and rebinds the grid. It then nulls the search field, so each grid shows either its
 * search results or the plain DataSource collection.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using Syncfusion.Grouping;
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CallflowPage : WorkflowBasePage
    {
        /// <summary>
        /// Handles a search on the hunt group non-members grid. Unlike the other handlers here, it
        /// binds the results to the grid before the first page is loaded, and binds them again
        /// afterwards.
        /// </summary>
        private void HuntGroupNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Replaces m_HuntGroupNonMembersSearchResults with a new collection carrying the
            // unassigned hunt groups' existing filter plus this search's conditions.
            PerformMembershipSearch(e, ref m_HuntGroupNonMembersSearchResults, dualGridHuntGroupMembershipControl.GridNonMembers, DataSource.UnassignedHuntGroups);

            // Clearing the data source first means the next line hands the grid a different value
            // even when it is the same results object as before.
            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = null;
            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = m_HuntGroupNonMembersSearchResults;

            // Loads page 1 of the results at the application page size and passes it as a
            // HuntGroupCollection to the unassigned hunt group sync. The count it returns is
            // subtracted from the paging total below.
            int totalFoundInAssignedCollection = DataSource.SynchronizeUnassignedHuntGroup(m_HuntGroupNonMembersSearchResults.Load(1, App.Options.PageSize) as HuntGroupCollection, false);

            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = m_HuntGroupNonMembersSearchResults;
            // The else branch runs only when the results field is null. It sets up paging with
            // page 1, zero items and a total of -1. Otherwise the total is the results' record
            // count minus the sync count; for example, 40 records with 3 counted by the sync gives
            // a total of 37.
            if (dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource != null)
                dualGridHuntGroupMembershipControl.NonMembersPagingControl.Initialize(1, m_HuntGroupNonMembersSearchResults.Count, m_HuntGroupNonMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection);
            else
                dualGridHuntGroupMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Resets the hunt group members grid to the assigned hunt groups held by DataSource,
        /// dropping any search results.
        /// </summary>
        private void HuntGroupMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridHuntGroupMembershipControl.MembersPagingControl;

            dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = null;

            // The order and where clauses of AssignedHuntGroups are only rebuilt when the paging
            // control has no filter text. With filter text, the collection keeps its current
            // clauses.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                // Only the grid's first sorted column is carried over. With no sorted column, both
                // the ordering and the where clauses are cleared.
                if (dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.AssignedHuntGroups.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.AssignedHuntGroups.ClearOrderBy().ClearWhere();
            }

            // The members grid is bound to whatever LoadAssignedHuntGroups returns for page 1 at
            // the paging control's current page size.
            dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedHuntGroups(1, pagingControl.CurrentPageSize);
            // The page's item count comes from AssignedHuntGroups.Count and the total from
            // TotalNumberOfAssignedHuntGroups, both read after the load above.
            pagingControl.Initialize(1, DataSource.AssignedHuntGroups.Count, DataSource.TotalNumberOfAssignedHuntGroups());

            // Nulling the field leaves no stale search collection behind; the next search builds a
            // fresh one in PerformMembershipSearch.
            m_HuntGroupMembersSearchResults = null;
        }

        /// <summary>
        /// Resets the hunt group non-members grid. Unlike the members reset, it ignores the load's
        /// return value and binds the UnassignedHuntGroups collection itself once paging is set up.
        /// </summary>
        private void HuntGroupNonMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridHuntGroupMembershipControl.NonMembersPagingControl;

            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = null;

            // As in the members reset, the ordering is only rebuilt when no filter text is
            // present.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedHuntGroups.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.UnassignedHuntGroups.ClearOrderBy().ClearWhere();
            }

            // Loads page 1 into DataSource.UnassignedHuntGroups. The Count read on the next line
            // reflects this load.
            DataSource.LoadUnassignedHuntGroups(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.UnassignedHuntGroups.Count, DataSource.TotalNumberOfUnassignedHuntGroups());

            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedHuntGroups;

            m_HuntGroupNonMembersSearchResults = null;
        }

        /// <summary>
        /// Handles a search on the port members grid. It is the only search handler here that loads
        /// a stored page (m_currentPageMemberForPort) rather than page 1.
        /// </summary>
        private void PortMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // m_PortMembersDirty is emptied before the search results replace what the grid
            // showed.
            m_PortMembersDirty.Clear();

            PerformMembershipSearch(e, ref m_PortMembersSearchResults, dualGridPortMembershipControl.GridMembers, DataSource.AssignedPorts);

            dualGridPortMembershipControl.GridMembers.Grid.DataSource = null;

            // The stored page of results, cast to ExtensionCollection, goes through the assigned
            // port sync. Its return value is subtracted from the total below.
            int totalFoundInAssignedCollection = DataSource.SynchronizeAssignedPort(m_PortMembersSearchResults.Load(m_currentPageMemberForPort, App.Options.PageSize) as ExtensionCollection, false);

            dualGridPortMembershipControl.GridMembers.Grid.DataSource = m_PortMembersSearchResults;
            // The fourth Initialize argument is true when the adjusted total exceeds the items on
            // this page. For example, a total of 37 with 25 items loaded passes true, while a
            // total of 20 with 20 loaded passes false.
            if (dualGridPortMembershipControl.GridMembers.Grid.DataSource != null)
                dualGridPortMembershipControl.MembersPagingControl.Initialize(m_currentPageMemberForPort, m_PortMembersSearchResults.Count, m_PortMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection, ((m_PortMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection) > m_PortMembersSearchResults.Count));
            else
                dualGridPortMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Handles a search on the port non-members grid. No sync call is made here; the total
        /// comes from a separate load.
        /// </summary>
        private void PortNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e, ref m_PortNonMembersSearchResults, dualGridPortMembershipControl.GridNonMembers, DataSource.UnassignedPorts);

            dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = null;
            // Load is called with -1 as the page size, and the Count of what it returns is kept as
            // the paging total. The next call reloads the same page at the application page size
            // for display.
            int count = (m_PortNonMembersSearchResults.Load(m_currentPageNonMemberForPort, -1)).Count;
            m_PortNonMembersSearchResults.Load(m_currentPageNonMemberForPort, App.Options.PageSize);

            dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = m_PortNonMembersSearchResults;
            // As with port members, the current stored page is passed to paging, and the last
            // argument compares the total from the -1 load with the items shown.
            if (dualGridPortMembershipControl.GridNonMembers.Grid.DataSource != null)
                dualGridPortMembershipControl.NonMembersPagingControl.Initialize(m_currentPageNonMemberForPort, m_PortNonMembersSearchResults.Count, count, ((count > m_PortNonMembersSearchResults.Count)));
            else
                dualGridPortMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Resets the port members grid to the assigned ports from DataSource and discards the
        /// search results field.
        /// </summary>
        private void PortMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridPortMembershipControl.MembersPagingControl;

            dualGridPortMembershipControl.GridMembers.Grid.DataSource = null;

            // Sorting and where clauses on AssignedPorts are only rebuilt when the members paging
            // control has no filter text.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.AssignedPorts.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.AssignedPorts.ClearOrderBy().ClearWhere();
            }

            // Paging restarts at page 1 here, even though the port search handlers use the stored
            // page fields.
            dualGridPortMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedPorts(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.AssignedPorts.Count, DataSource.TotalNumberOfAssignedPorts());

            m_PortMembersSearchResults = null;
        }

        /// <summary>
        /// Resets the port non-members grid. The paging control is set up from UnassignedPorts
        /// before the grid is bound to that collection.
        /// </summary>
        private void PortNonMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridPortMembershipControl.NonMembersPagingControl;

            dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = null;

            // With filter text present, UnassignedPorts keeps its current ordering and where
            // clauses.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedPorts.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.UnassignedPorts.ClearOrderBy().ClearWhere();
            }

            // The return value is not used; UnassignedPorts is read for its count and bound to the
            // grid afterwards.
            DataSource.LoadUnassignedPorts(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.UnassignedPorts.Count, DataSource.TotalNumberOfUnassignedPorts());
            dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedPorts;

            m_PortNonMembersSearchResults = null;
        }

        /// <summary>
        /// Handles a search on the media server members grid, following the same sequence as the
        /// queue members search but using the media server collections.
        /// </summary>
        private void MediaServerMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e, ref m_MediaServerMembersSearchResults, dualGridMediaServerMembershipControl.GridMembers, DataSource.AssignedMediaServers);

            dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = null;

            // Page 1 of the results, cast to MediaServerCollection, goes through the assigned
            // media server sync. The count it returns reduces the paging total.
            int totalFoundInAssignedCollection = DataSource.SynchronizeAssignedMediaServer(m_MediaServerMembersSearchResults.Load(1, App.Options.PageSize) as MediaServerCollection, false);

            dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = m_MediaServerMembersSearchResults;
            // The else branch gives page 1, zero items and a total of -1. Otherwise the total is
            // the record count minus the sync count.
            if (dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource != null)
                dualGridMediaServerMembershipControl.MembersPagingControl.Initialize(1, m_MediaServerMembersSearchResults.Count, m_MediaServerMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection);
            else
                dualGridMediaServerMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Handles a search on the media server non-members grid. Like the hunt group non-members
        /// search, it binds the grid to the results both before and after the sync.
        /// </summary>
        private void MediaServerNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // The new results field starts from a clone of UnassignedMediaServers, so that
            // collection's existing filter carries into the search.
            PerformMembershipSearch(e, ref m_MediaServerNonMembersSearchResults, dualGridMediaServerMembershipControl.GridNonMembers, DataSource.UnassignedMediaServers);

            dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = null;
            dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = m_MediaServerNonMembersSearchResults;

            // This uses the unassigned media server sync and casts the page to
            // MediaServerCollection, as the media server members search does.
            int totalFoundInAssignedCollection = DataSource.SynchronizeUnassignedMediaServer(m_MediaServerNonMembersSearchResults.Load(1, App.Options.PageSize) as MediaServerCollection, false);

            dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = m_MediaServerNonMembersSearchResults;
            // The total given to paging is the results' record count minus what the unassigned
            // media server sync returned.
            if (dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource != null)
                dualGridMediaServerMembershipControl.NonMembersPagingControl.Initialize(1, m_MediaServerNonMembersSearchResults.Count, m_MediaServerNonMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection);
            else
                dualGridMediaServerMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Resets the media server members grid to the assigned media servers from DataSource.
        /// </summary>
        private void MediaServerMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridMediaServerMembershipControl.MembersPagingControl;

            dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = null;

            // With no filter text, the first sorted grid column is reapplied, or ordering and
            // where clauses are cleared.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.AssignedMediaServers.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.AssignedMediaServers.ClearOrderBy().ClearWhere();
            }

            // Binds the members grid to page 1 as returned by LoadAssignedMediaServers at the
            // current page size.
            dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedMediaServers(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.AssignedMediaServers.Count, DataSource.TotalNumberOfAssignedMediaServers());

            m_MediaServerMembersSearchResults = null;
        }

        /// <summary>
        /// Resets the media server non-members grid, loading UnassignedMediaServers and then
        /// binding that collection.
        /// </summary>
        private void MediaServerNonMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridMediaServerMembershipControl.NonMembersPagingControl;

            dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = null;

            // AssignedMediaServers is not touched here; only UnassignedMediaServers has its
            // clauses rebuilt.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedMediaServers.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.UnassignedMediaServers.ClearOrderBy().ClearWhere();
            }

            // Loads page 1 into UnassignedMediaServers, whose count and total feed the paging
            // control on the next line.
            DataSource.LoadUnassignedMediaServers(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.UnassignedMediaServers.Count, DataSource.TotalNumberOfUnassignedMediaServers());
            dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedMediaServers;

            m_MediaServerNonMembersSearchResults = null;
        }

        /// <summary>
        /// Handles a search on the queue members grid, using the assigned queue collection and its
        /// sync.
        /// </summary>
        private void QueueMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e, ref m_QueueMembersSearchResults, dualGridQueueMembershipControl.GridMembers, DataSource.AssignedQueues);

            dualGridQueueMembershipControl.GridMembers.Grid.DataSource = null;

            // Page 1 of the results, cast to QueueCollection, goes through the assigned queue
            // sync. The returned count is subtracted from the paging total.
            int totalFoundInAssignedCollection = DataSource.SynchronizeAssignedQueue(m_QueueMembersSearchResults.Load(1, App.Options.PageSize) as QueueCollection, false);

            dualGridQueueMembershipControl.GridMembers.Grid.DataSource = m_QueueMembersSearchResults;
            // Paging always starts at page 1 here, with the total adjusted by the sync count.
            if (dualGridQueueMembershipControl.GridMembers.Grid.DataSource != null)
                dualGridQueueMembershipControl.MembersPagingControl.Initialize(1, m_QueueMembersSearchResults.Count, m_QueueMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection);
            else
                dualGridQueueMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Handles a search on the queue non-members grid, binding the results before and after the
        /// unassigned queue sync.
        /// </summary>
        private void QueueNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e, ref m_QueueNonMembersSearchResults, dualGridQueueMembershipControl.GridNonMembers, DataSource.UnassignedQueues);

            dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = null;
            dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = m_QueueNonMembersSearchResults;

            // As with queue members, the page goes through the matching queue sync as a
            // QueueCollection.
            int totalFoundInAssignedCollection = DataSource.SynchronizeUnassignedQueue(m_QueueNonMembersSearchResults.Load(1, App.Options.PageSize) as QueueCollection, false);

            dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = m_QueueNonMembersSearchResults;
            // The else branch sets up an empty paging state with a total of -1.
            if (dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource != null)
                dualGridQueueMembershipControl.NonMembersPagingControl.Initialize(1, m_QueueNonMembersSearchResults.Count, m_QueueNonMembersSearchResults.TotalNumberOfRecords - totalFoundInAssignedCollection);
            else
                dualGridQueueMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
        }

        /// <summary>
        /// Resets the queue members grid to the assigned queues from DataSource.
        /// </summary>
        private void QueueMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridQueueMembershipControl.MembersPagingControl;

            dualGridQueueMembershipControl.GridMembers.Grid.DataSource = null;

            // Filter text in the paging control leaves AssignedQueues' ordering and where clauses
            // as they are.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.AssignedQueues.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.AssignedQueues.ClearOrderBy().ClearWhere();
            }

            // Binds the grid to the return value of LoadAssignedQueues for page 1.
            dualGridQueueMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedQueues(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.AssignedQueues.Count, DataSource.TotalNumberOfAssignedQueues());

            m_QueueMembersSearchResults = null;
        }

        /// <summary>
        /// Resets the queue non-members grid, loading UnassignedQueues, setting up paging from it
        /// and then binding it.
        /// </summary>
        private void QueueNonMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridQueueMembershipControl.NonMembersPagingControl;

            dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = null;

            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sorter = dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedQueues.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
                }
                else
                    DataSource.UnassignedQueues.ClearOrderBy().ClearWhere();
            }

            // The Count and total read on the next line depend on this load having run first.
            DataSource.LoadUnassignedQueues(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.UnassignedQueues.Count, DataSource.TotalNumberOfUnassignedQueues());
            dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedQueues;

            m_QueueNonMembersSearchResults = null;
        }

        /// <summary>
        /// Builds the search collection for one grid. It clones the membership collection and
        /// applies the search from e through App.BuildSearchWhereClause. It then rebuilds the where
        /// clauses so the membership collection's own conditions come first and the search
        /// conditions follow inside one group. It stores the result through the ref parameter and
        /// copies the grid's first sort column.
        /// </summary>
        private void PerformMembershipSearch(PerformSearchEventArgs e, ref IEntityCollection searchResultsCollection, GroupingFilteredList groupingFilteredList, IEntityCollection membershipCollection)
        {
            // The membership collection's current where clauses are captured before anything else.
            // They are reapplied ahead of the search conditions.
            IEnumerable<WhereInfo> previousWheres = membershipCollection.GetWhereInfos();

            // BuildSearchWhereClause receives a clone, so the where calls below go to the returned
            // collection and not to membershipCollection.
            searchResultsCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), e);

            // The conditions built from the search are read out so they can be reapplied after the
            // earlier clauses.
            IEnumerable<WhereInfo> wheres = searchResultsCollection.GetWhereInfos();
            // Clearing here removes whatever BuildSearchWhereClause left, including anything
            // copied by the clone, so no condition appears twice after the reapply.
            searchResultsCollection.ClearWhere();

            searchResultsCollection.Where(previousWheres);
            // The search conditions are wrapped in a where group after the earlier clauses, which
            // keeps them together as one unit.
            searchResultsCollection.BeginWhereGroup();
            searchResultsCollection.Where(wheres);
            searchResultsCollection.EndWhereGroup();

            // Only the first sorted column of the grid is used. Without a sorted column, the
            // ordering from the clone and BuildSearchWhereClause is left unchanged.
            if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                SortColumnDescriptor sorter = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];

                // Any existing ordering is cleared before the grid's sort is applied, so only this
                // one order is set.
                searchResultsCollection.ClearOrderBy();
                searchResultsCollection.OrderBy(DataSource.GetPropertyInfoByName(sorter.Name), sorter.SortDirection);
            }
        }
    }
}
