/*
 * Moves ports and media servers between the member and non-member grids of two dual-grid
 * membership controls on the call flow page. Each add or remove handler collects the moved items,
 * updates their assignment in DataSource and adjusts the unassigned record total by the number
 * moved. It then hands the items to a filtered refresh that rebuilds grid contents when a search
 * is active, reloads an emptied page, re-initialises both paging controls from DataSource counts
 * and runs DataSource.Validate. Grid painting is suspended at the start and resumed, reinitialised
 * and refreshed in finally, and exceptions are shown in a message box.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Controls.Primitives;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using YourSiteExplorer.ObjectModel;
namespace YourSiteExplorer.Pages
{   
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CallflowPage : WorkflowBasePage
    { 
        #region Port Membership Control

        /// <summary>
        /// Rebuilds the two grids after items have left the member list, but only for grids with
        /// search criteria; with no search on either grid it changes nothing and the grids keep
        /// their current data sources. The members grid gets its search re-run against dsAssigned,
        /// and the non-members grid gets its search re-run against dsUnassigned plus the moved
        /// items that match its search text. Both results are paged with App.Options.PageSize.
        /// </summary>
        private void RemovingFromSelectedListFiltered(DualGridMembershipControl dgmc, List<IEntity> membersToAdd, int pageNumberMember, int pageNumberNonMember,
            GridEntityType entityType, ref IEntityCollection dirtyMembers, IEntityCollection dsUnassigned, IEntityCollection dsAssigned)
        {
            // One collection variable serves both branches: PerformMembershipSearch receives it by
            // ref, and the code then loads and binds it as that grid's search result.
            IEntityCollection entityCollection1 = null;
            PerformSearchEventArgs searchRequest;
            IEnumerable<IEntity> enumerable = null;

            if (isSearchCriteriaPresent(dgmc.GridMembers))
            {
                searchRequest = dgmc.GridMembers.BuildSearchRequest();
                PerformMembershipSearch(searchRequest, ref entityCollection1, dgmc.GridMembers, dsAssigned);
                entityCollection1.Load(pageNumberMember, App.Options.PageSize);
                // Entities that now sit in dsUnassigned are dropped so the members grid does not
                // list items that were just unassigned.
                enumerable = entityCollection1.Where(a => dsUnassigned.Contains(a)).Select(a => a);
                // ToArray materialises the lazy Where query before Remove changes the same
                // collection the query reads.
                entityCollection1.Remove(enumerable.ToArray());
                dgmc.GridMembers.Grid.DataSource = entityCollection1;
            }
            // The non-members search result does not on its own contain the moved items, so the
            // matching ones are appended below.
            if (isSearchCriteriaPresent(dgmc.GridNonMembers))
            {
                searchRequest = dgmc.GridNonMembers.BuildSearchRequest();
                PerformMembershipSearch(searchRequest, ref entityCollection1, dgmc.GridNonMembers, dsUnassigned);
                entityCollection1.Load(pageNumberNonMember, App.Options.PageSize);

                // Filter the Grid by the correct search criteria
                if (entityType == GridEntityType.Port)
                {
                    // For ports, an item matches when its Name or Reporting value contains the
                    // grid's search text; String.Contains is case-sensitive, so searching "ab"
                    // does not match "AB".
                    dirtyMembers.AddAll(membersToAdd.Where(a =>
                    {
                        Extension extension = a as Extension;
                        return (extension.Name.Contains(dgmc.GridNonMembers.SearchText) ||
                            extension.Reporting.Contains(dgmc.GridNonMembers.SearchText));
                    }));
                }
                else if (entityType == GridEntityType.HuntGroup)
                {
                    // Hunt groups match on Name or Dialable instead of Reporting.
                    dirtyMembers.AddAll(membersToAdd.Where(a =>
                    {
                        HuntGroup huntGroup = a as HuntGroup;
                        return (huntGroup.Name.Contains(dgmc.GridNonMembers.SearchText) ||
                            huntGroup.Dialable.Contains(dgmc.GridNonMembers.SearchText));
                    }));
                }
                else
                {
                    // Every other entity type, media servers included, matches on Name only.
                    dirtyMembers.AddAll(membersToAdd.Where(a =>
                    {
                        return (a.Name.Contains(dgmc.GridNonMembers.SearchText));
                    }));                   
                }
                // The whole dirtyMembers collection is appended, not only this call's matches;
                // this method adds to dirtyMembers but never clears it, so items added by earlier
                // calls are shown again.
                entityCollection1.AddAll(dirtyMembers);
                dgmc.GridNonMembers.Grid.DataSource = entityCollection1;
            }
        }
        /// <summary>
        /// Handles ports moved into the assigned list: assigns them, rebuilds filtered grids, fills
        /// an emptied unassigned page and resets paging.
        /// </summary>
        private void dualGridPortMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                // Painting of both grids is suspended while data sources change; the finally block
                // ends the update on both grids even when a step throws.
                dualGridPortMembershipControl.GridMembers.Grid.BeginUpdate();
                dualGridPortMembershipControl.GridNonMembers.Grid.BeginUpdate();
                var extensions = new List<Extension>();
                foreach (var item in e.Items)
                {
                    var port = item as Extension;
                    extensions.Add(port);
                }
                // Assignment is changed in DataSource before the grids are rebuilt, so the
                // searches and Contains checks below see the new state.
                DataSource.AssignPorts(extensions.ToArray());
                // Keeps the unassigned total in step with the move, e.g. 10 unassigned records and
                // 3 ports added leaves 7.
                DataSource.UnassignedPorts.TotalNumberOfRecords -= extensions.Count;
                var membersToAdd = new List<IEntity>();
                membersToAdd.AddRange(extensions);

                // Passes the port page numbers and the port dirty collection by ref, so that
                // collection is the one the filtered refresh updates.
                AddingToSelectedListFiltered(dualGridPortMembershipControl, membersToAdd, m_currentPageMemberForPort, m_currentPageNonMemberForPort, GridEntityType.Port,
                    ref m_PortMembersDirty, DataSource.UnassignedPorts, DataSource.AssignedPorts);

                //If we added all ports from current unassigned page with no search filtering or if all assigned ports become assigned AND no unassigned ports are loaded on the screen then we should load unassigned
                if (DataSource.UnassignedPorts.Count == 0)
                {
                    dualGridPortMembershipControl.NonMembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.UnassignedPorts.HasMorePages == true)
                    {
                        // The grid is detached while the collection's sort and filter are cleared
                        // and a new page is loaded, then bound to the loaded result.
                        dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = null;
                        DataSource.UnassignedPorts.ClearOrderBy().ClearWhere();
                        // The page requested is the paging control's current index plus one, and
                        // only when HasMorePages says more records exist.
                        dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedPorts(dualGridPortMembershipControl.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }
                // Paging controls are re-initialised after all collection changes, from the
                // current page index, loaded count, DataSource total and more-pages flag.
                dualGridPortMembershipControl.MembersPagingControl.Initialize(dualGridPortMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedPorts.Count, DataSource.TotalNumberOfAssignedPorts(), DataSource.AssignedPorts.HasMorePages);
                dualGridPortMembershipControl.NonMembersPagingControl.Initialize(dualGridPortMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedPorts.Count, DataSource.TotalNumberOfUnassignedPorts(), DataSource.UnassignedPorts.HasMorePages);
                // Validation runs last, against the final assignment state.
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                // A failure stops the remaining steps and is shown to the user; steps already
                // done, such as the assignment, are not undone here.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                
            }
            finally
            {
                // EndUpdate(true) resumes painting, and Reinitialize and Refresh then redraw each
                // grid from whatever data source it now has.
                dualGridPortMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridPortMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridPortMembershipControl.GridMembers.Grid.Refresh();

                dualGridPortMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridPortMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridPortMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }
        /// <summary>
        /// Mirror of the add handler for ports moved out of the assigned list: unassigns them,
        /// rebuilds filtered grids and fills an emptied members page.
        /// </summary>
        private void dualGridPortMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                dualGridPortMembershipControl.GridMembers.Grid.BeginUpdate();
                dualGridPortMembershipControl.GridNonMembers.Grid.BeginUpdate();
                var extensions = new List<Extension>();
                foreach (var item in e.Items)
                {
                    var port = item as Extension;
                    extensions.Add(port);
                }

                DataSource.UnassignPorts(extensions.ToArray());
                // Raises the unassigned total by the number moved, e.g. 10 plus 3 removed ports
                // gives 13.
                DataSource.UnassignedPorts.TotalNumberOfRecords += extensions.Count;
                var membersToAdd = new List<IEntity>();
                membersToAdd.AddRange(extensions);

                // The moved ports become candidates for the non-members grid when that grid has a
                // search that they match.
                RemovingFromSelectedListFiltered(dualGridPortMembershipControl, membersToAdd, m_currentPageMemberForPort, m_currentPageNonMemberForPort, GridEntityType.Port,
                     ref m_PortMembersDirty, DataSource.UnassignedPorts, DataSource.AssignedPorts);

                // Here the emptied page to check is the members page, since items left the
                // assigned list.
                if (DataSource.AssignedPorts.Count == 0)
                {
                    dualGridPortMembershipControl.MembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.AssignedPorts.HasMorePages == true)
                    {
                        dualGridPortMembershipControl.GridMembers.Grid.DataSource = null;
                        DataSource.AssignedPorts.ClearOrderBy().ClearWhere();
                        // Reloads the assigned ports page at the members paging control's index
                        // plus one, after clearing the collection's sort and filter.
                        dualGridPortMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedPorts(dualGridPortMembershipControl.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }
                // Both paging controls are re-initialised even though only the members side may
                // have been reloaded, because both counts changed.
                dualGridPortMembershipControl.MembersPagingControl.Initialize(dualGridPortMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedPorts.Count, DataSource.TotalNumberOfAssignedPorts(), DataSource.AssignedPorts.HasMorePages);
                dualGridPortMembershipControl.NonMembersPagingControl.Initialize(dualGridPortMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedPorts.Count, DataSource.TotalNumberOfUnassignedPorts(), DataSource.UnassignedPorts.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);

            }
            finally
            {
                dualGridPortMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridPortMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridPortMembershipControl.GridMembers.Grid.Refresh();

                dualGridPortMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridPortMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridPortMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }
        #endregion
       
        #region Media Server Control

        /// <summary>
        /// Media server version of the port add handler, using MediaServerBase items, the media
        /// server page fields and the media server dirty collection.
        /// </summary>
        private void dualGridMediaServerMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                dualGridMediaServerMembershipControl.GridMembers.Grid.BeginUpdate();
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.BeginUpdate();
                var mediaServers = new List<MediaServerBase>();
                foreach (var item in e.Items)
                {
                    var mediaServer = item as MediaServerBase;
                    mediaServers.Add(mediaServer);
                }
                DataSource.AssignMediaServers(mediaServers.ToArray());
                // Same total adjustment as for ports: 5 unassigned media servers with 2 added
                // leaves 3.
                DataSource.UnassignedMediaServers.TotalNumberOfRecords -= mediaServers.Count;
                var membersToAdd = new List<IEntity>();
                membersToAdd.AddRange(mediaServers);

                // GridEntityType.MediaServer selects the media server handling in
                // AddingToSelectedListFiltered.
                AddingToSelectedListFiltered(dualGridMediaServerMembershipControl, membersToAdd, m_currentPageMemberForMediaServer, m_currentPageNonMemberForMediaServer, GridEntityType.MediaServer,
                    ref m_MediaServerMembersDirty, DataSource.UnassignedMediaServers, DataSource.AssignedMediaServers);

                //If we added all media servers from current unassigned page with no search filtering or if all assigned media servers become assigned AND no unassigned media servers are loaded on the screen then we should load unassigned
                if (DataSource.UnassignedMediaServers.Count == 0)
                {
                    dualGridMediaServerMembershipControl.NonMembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.UnassignedMediaServers.HasMorePages == true)
                    {
                        dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = null;
                        DataSource.UnassignedMediaServers.ClearOrderBy().ClearWhere();
                        dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedMediaServers(dualGridMediaServerMembershipControl.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }
                // Counts and totals come from the media server collections and DataSource totals,
                // not the port ones.
                dualGridMediaServerMembershipControl.MembersPagingControl.Initialize(dualGridMediaServerMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedMediaServers.Count, DataSource.TotalNumberOfAssignedMediaServers(), DataSource.AssignedMediaServers.HasMorePages);
                dualGridMediaServerMembershipControl.NonMembersPagingControl.Initialize(dualGridMediaServerMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedMediaServers.Count, DataSource.TotalNumberOfUnassignedMediaServers(), DataSource.UnassignedMediaServers.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
               
            }
            finally
            {
                dualGridMediaServerMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridMediaServerMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMediaServerMembershipControl.GridMembers.Grid.Refresh();

                dualGridMediaServerMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }
        /// <summary>
        /// Media server version of the port remove handler; failures are shown in a message box and
        /// the grids are still refreshed in finally.
        /// </summary>
        private void dualGridMediaServerMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                dualGridMediaServerMembershipControl.GridMembers.Grid.BeginUpdate();
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.BeginUpdate();
                var mediaServers = new List<MediaServerBase>();
                foreach (var item in e.Items)
                {
                    var mediaServer = item as MediaServerBase;                    
                    mediaServers.Add(mediaServer);
                }
                DataSource.UnassignMediaServers(mediaServers.ToArray());
                // Adds the moved media servers back to the unassigned total, e.g. 3 plus 2 gives
                // 5.
                DataSource.UnassignedMediaServers.TotalNumberOfRecords += mediaServers.Count;
                var membersToAdd = new List<IEntity>();
                membersToAdd.AddRange(mediaServers);

                // With GridEntityType.MediaServer, moved items are matched against the non-members
                // search text by Name only.
                RemovingFromSelectedListFiltered(dualGridMediaServerMembershipControl, membersToAdd, m_currentPageMemberForMediaServer, m_currentPageNonMemberForMediaServer, GridEntityType.MediaServer,
                     ref m_MediaServerMembersDirty, DataSource.UnassignedMediaServers, DataSource.AssignedMediaServers);

                // Reloads the members grid only when the assigned page is empty and HasMorePages
                // reports further records.
                if (DataSource.AssignedMediaServers.Count == 0)
                {
                    dualGridMediaServerMembershipControl.MembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.AssignedMediaServers.HasMorePages == true)
                    {
                        dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = null;
                        DataSource.AssignedMediaServers.ClearOrderBy().ClearWhere();
                        dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = DataSource.LoadAssignedMediaServers(dualGridMediaServerMembershipControl.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }
                // Paging controls are re-initialised from the media server collections after any
                // reload, so counts reflect the page now bound.
                dualGridMediaServerMembershipControl.MembersPagingControl.Initialize(dualGridMediaServerMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.AssignedMediaServers.Count, DataSource.TotalNumberOfAssignedMediaServers(), DataSource.AssignedMediaServers.HasMorePages);
                dualGridMediaServerMembershipControl.NonMembersPagingControl.Initialize(dualGridMediaServerMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedMediaServers.Count, DataSource.TotalNumberOfUnassignedMediaServers(), DataSource.UnassignedMediaServers.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
              
            }
            finally
            {
                // The same end-update, reinitialise and refresh sequence runs for both media
                // server grids whatever happened in the try block.
                dualGridMediaServerMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridMediaServerMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMediaServerMembershipControl.GridMembers.Grid.Refresh();

                dualGridMediaServerMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }

        #endregion
    }
}
