/*
 * Detaches the event handlers that this page attaches to its four dual-grid membership controls:
 * hunt group, port, media server and queue. It also holds a handler that writes a fixed "ready"
 * description into the page header, and a static test that decides from the workflow type and the
 * license whether a workflow should be shared. Each membership control has a members side and a
 * non-members side. Each side has a paging control and a searchable grid. unhookEvents walks every
 * one of those parts, skips any part that is null, and drops the cached search results that go
 * with the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Utilities;
using jaltaRen.Xml.Utilities.Workflow;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class CallflowPage : WorkflowBasePage
    {
        #region Base Class Methods		
        /// <summary>
        /// Overrides the base teardown and adds removal of every membership-grid subscription made
        /// by this page. Each of the four control blocks has the same shape: clear the two cached
        /// search-result fields, remove the add and remove list handlers, then remove the handlers
        /// from the members paging control, the members grid, the non-members paging control and
        /// the non-members grid. With ordinary field-like events, removing a handler that was never
        /// added does nothing. So with such events, running this on a page that was only partly
        /// hooked does no harm.
        /// </summary>
        protected override void unhookEvents()
        {
            // The base class's own unhooking runs before the membership controls are touched, so
            // teardown of inherited subscriptions does not depend on whether any membership
            // control exists.
            base.unhookEvents();

            // The whole hunt-group block is skipped when the control was never created, which
            // avoids a NullReferenceException on pages that do not show hunt group membership.
            if (dualGridHuntGroupMembershipControl != null)
            {
                // Clearing both cached result sets means these fields no longer keep earlier
                // search results reachable once the page is unhooked.
                m_HuntGroupMembersSearchResults = null;
                m_HuntGroupNonMembersSearchResults = null;

                // A newly built delegate can remove the one added earlier because delegate
                // equality compares the target object and the method, not the delegate instance.
                dualGridHuntGroupMembershipControl.AddingToSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridHuntGroupMembershipControl_AddingToSelectedList);
                dualGridHuntGroupMembershipControl.RemovingFromSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridHuntGroupMembershipControl_RemovingFromSelectedList);

                // The paging control is checked on its own because the grid pair can exist without
                // it. One handler serves first, next and previous navigation, so all three events
                // must be unsubscribed to release it fully.
                if (dualGridHuntGroupMembershipControl.MembersPagingControl != null)
                {
                    dualGridHuntGroupMembershipControl.MembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(HuntGroupMembersPagingControl_Navigation);
                    dualGridHuntGroupMembershipControl.MembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(HuntGroupMembersPagingControl_Navigation);
                    dualGridHuntGroupMembershipControl.MembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(HuntGroupMembersPagingControl_Navigation);
                }

                // The search wrapper and its inner Grid are null-checked separately, because the
                // search events live on the wrapper while column width, cell style and sort events
                // live on the inner grid, its table and its descriptor.
                if (dualGridHuntGroupMembershipControl.GridMembers != null)
                {
                    dualGridHuntGroupMembershipControl.GridMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(HuntGroupMembers_PerformSearch);
                    dualGridHuntGroupMembershipControl.GridMembers.SearchReset -= new EventHandler<EventArgs>(HuntGroupMembers_SearchReset);
                    if (dualGridHuntGroupMembershipControl.GridMembers.Grid != null)
                    {
                        // Model_QueryColWidth and DualMembershipGrids_Table_QueryCellStyleInfo are
                        // the same handlers on every grid in this file. Each grid has its own
                        // event, so removing them here leaves the other seven grids still
                        // subscribed until their own lines run.
                        dualGridHuntGroupMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridHuntGroupMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        // Both the Changed and Changing events on the sorted-columns collection
                        // are unhooked. Only the sort handlers are specific to the entity: here
                        // they are the HuntGroup variants, unlike the shared width and style
                        // handlers.
                        dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedHuntGroup;
                        dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingHuntGroup;
                    }
                }

                // The non-members side mirrors the members side, with its own navigation handler
                // for the three paging events.
                if (dualGridHuntGroupMembershipControl.NonMembersPagingControl != null)
                {
                    dualGridHuntGroupMembershipControl.NonMembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(HuntGroupNonMembersPagingControl_Navigation);
                    dualGridHuntGroupMembershipControl.NonMembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(HuntGroupNonMembersPagingControl_Navigation);
                    dualGridHuntGroupMembershipControl.NonMembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(HuntGroupNonMembersPagingControl_Navigation);
                }

                // The non-members grid uses its own search and search-reset handlers but the same
                // hunt-group sort handlers as the members grid.
                if (dualGridHuntGroupMembershipControl.GridNonMembers != null)
                {
                    dualGridHuntGroupMembershipControl.GridNonMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(HuntGroupNonMembers_PerformSearch);
                    dualGridHuntGroupMembershipControl.GridNonMembers.SearchReset -= new EventHandler<EventArgs>(HuntGroupNonMembers_SearchReset);
                    if (dualGridHuntGroupMembershipControl.GridNonMembers.Grid != null)
                    {
                        dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridHuntGroupMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedHuntGroup;
                        dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingHuntGroup;
                    }
                }
            }

            // The port block repeats the hunt-group pattern. It clears the port search caches and
            // removes the port-specific list, paging, search and sort handlers.
            if (dualGridPortMembershipControl != null)
            {
                m_PortMembersSearchResults = null;
                m_PortNonMembersSearchResults = null;

                dualGridPortMembershipControl.AddingToSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridPortMembershipControl_AddingToSelectedList);
                dualGridPortMembershipControl.RemovingFromSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridPortMembershipControl_RemovingFromSelectedList);

                if (dualGridPortMembershipControl.MembersPagingControl != null)
                {
                    dualGridPortMembershipControl.MembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(PortMembersPagingControl_Navigation);
                    dualGridPortMembershipControl.MembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(PortMembersPagingControl_Navigation);
                    dualGridPortMembershipControl.MembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(PortMembersPagingControl_Navigation);
                }

                if (dualGridPortMembershipControl.GridMembers != null)
                {
                    dualGridPortMembershipControl.GridMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(PortMembers_PerformSearch);
                    dualGridPortMembershipControl.GridMembers.SearchReset -= new EventHandler<EventArgs>(PortMembers_SearchReset);
                    if (dualGridPortMembershipControl.GridMembers.Grid != null)
                    {
                        // The column-width and cell-style handlers are shared with the hunt-group
                        // grids; only the sort handlers on the next two lines are port-specific.
                        dualGridPortMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridPortMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedPort;
                        dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingPort;
                    }
                }

                if (dualGridPortMembershipControl.NonMembersPagingControl != null)
                {
                    dualGridPortMembershipControl.NonMembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(PortNonMembersPagingControl_Navigation);
                    dualGridPortMembershipControl.NonMembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(PortNonMembersPagingControl_Navigation);
                    dualGridPortMembershipControl.NonMembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(PortNonMembersPagingControl_Navigation);
                }

                // The non-members port grid shares SortedColumns_ChangedPort and
                // SortedColumns_ChangingPort with the members port grid, so both grids have to be
                // unhooked to fully detach those handlers.
                if (dualGridPortMembershipControl.GridNonMembers != null)
                {
                    dualGridPortMembershipControl.GridNonMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(PortNonMembers_PerformSearch);
                    dualGridPortMembershipControl.GridNonMembers.SearchReset -= new EventHandler<EventArgs>(PortNonMembers_SearchReset);
                    if (dualGridPortMembershipControl.GridNonMembers.Grid != null)
                    {
                        dualGridPortMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridPortMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedPort;
                        dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingPort;
                    }
                }
            }

            // The media server block follows the same sequence: clear the caches, remove the list
            // handlers, then remove the paging, search and sort handlers on each side.
            if (dualGridMediaServerMembershipControl != null)
            {
                m_MediaServerMembersSearchResults = null;
                m_MediaServerNonMembersSearchResults = null;

                dualGridMediaServerMembershipControl.AddingToSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridMediaServerMembershipControl_AddingToSelectedList);
                dualGridMediaServerMembershipControl.RemovingFromSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridMediaServerMembershipControl_RemovingFromSelectedList);

                if (dualGridMediaServerMembershipControl.MembersPagingControl != null)
                {
                    dualGridMediaServerMembershipControl.MembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(MediaServerMembersPagingControl_Navigation);
                    dualGridMediaServerMembershipControl.MembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(MediaServerMembersPagingControl_Navigation);
                    dualGridMediaServerMembershipControl.MembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(MediaServerMembersPagingControl_Navigation);
                }

                if (dualGridMediaServerMembershipControl.GridMembers != null)
                {
                    dualGridMediaServerMembershipControl.GridMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(MediaServerMembers_PerformSearch);
                    dualGridMediaServerMembershipControl.GridMembers.SearchReset -= new EventHandler<EventArgs>(MediaServerMembers_SearchReset);
                    if (dualGridMediaServerMembershipControl.GridMembers.Grid != null)
                    {
                        // Same shared width and style handlers as the other grids; the sort
                        // handlers are the MediaServer variants.
                        dualGridMediaServerMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridMediaServerMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedMediaServer;
                        dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingMediaServer;
                    }
                }

                if (dualGridMediaServerMembershipControl.NonMembersPagingControl != null)
                {
                    dualGridMediaServerMembershipControl.NonMembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(MediaServerNonMembersPagingControl_Navigation);
                    dualGridMediaServerMembershipControl.NonMembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(MediaServerNonMembersPagingControl_Navigation);
                    dualGridMediaServerMembershipControl.NonMembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(MediaServerNonMembersPagingControl_Navigation);
                }

                if (dualGridMediaServerMembershipControl.GridNonMembers != null)
                {
                    dualGridMediaServerMembershipControl.GridNonMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(MediaServerNonMembers_PerformSearch);
                    dualGridMediaServerMembershipControl.GridNonMembers.SearchReset -= new EventHandler<EventArgs>(MediaServerNonMembers_SearchReset);
                    if (dualGridMediaServerMembershipControl.GridNonMembers.Grid != null)
                    {
                        dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridMediaServerMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedMediaServer;
                        dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingMediaServer;
                    }
                }
            }

            // The queue block is the last of the four and uses the Queue variants of every
            // entity-specific handler.
            if (dualGridQueueMembershipControl != null)
            {
                m_QueueMembersSearchResults = null;
                m_QueueNonMembersSearchResults = null;

                dualGridQueueMembershipControl.AddingToSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridQueueMembershipControl_AddingToSelectedList);
                dualGridQueueMembershipControl.RemovingFromSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridQueueMembershipControl_RemovingFromSelectedList);

                if (dualGridQueueMembershipControl.MembersPagingControl != null)
                {
                    dualGridQueueMembershipControl.MembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(QueueMembersPagingControl_Navigation);
                    dualGridQueueMembershipControl.MembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(QueueMembersPagingControl_Navigation);
                    dualGridQueueMembershipControl.MembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(QueueMembersPagingControl_Navigation);
                }

                if (dualGridQueueMembershipControl.GridMembers != null)
                {
                    dualGridQueueMembershipControl.GridMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(QueueMembers_PerformSearch);
                    dualGridQueueMembershipControl.GridMembers.SearchReset -= new EventHandler<EventArgs>(QueueMembers_SearchReset);
                    if (dualGridQueueMembershipControl.GridMembers.Grid != null)
                    {
                        // Same shared width and style handlers as the other grids; the sort
                        // handlers on the next two lines are the Queue variants.
                        dualGridQueueMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridQueueMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedQueue;
                        dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingQueue;
                    }
                }

                if (dualGridQueueMembershipControl.NonMembersPagingControl != null)
                {
                    dualGridQueueMembershipControl.NonMembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(QueueNonMembersPagingControl_Navigation);
                    dualGridQueueMembershipControl.NonMembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(QueueNonMembersPagingControl_Navigation);
                    dualGridQueueMembershipControl.NonMembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(QueueNonMembersPagingControl_Navigation);
                }

                // The non-members queue grid is unhooked like the others: search and reset
                // handlers on the wrapper, then width, style and both sort events on the inner
                // grid when it exists.
                if (dualGridQueueMembershipControl.GridNonMembers != null)
                {
                    dualGridQueueMembershipControl.GridNonMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(QueueNonMembers_PerformSearch);
                    dualGridQueueMembershipControl.GridNonMembers.SearchReset -= new EventHandler<EventArgs>(QueueNonMembers_SearchReset);
                    if (dualGridQueueMembershipControl.GridNonMembers.Grid != null)
                    {
                        dualGridQueueMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridQueueMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo -= DualMembershipGrids_Table_QueryCellStyleInfo;
                        dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_ChangedQueue;
                        dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingQueue;
                    }
                }
            }
        }


        #endregion
        #region Event Handlers		

        /// <summary>
        /// Ignores sender and args and always sets the header description to the Callflows resource
        /// string, a space-hyphen-space separator, then the Ready resource string. For example,
        /// with resource values "Callflows" and "Ready" the header reads "Callflows - Ready".
        /// Because the format is fixed, any localized text comes only from the two resources.
        /// </summary>
        void OnUpdatWorkflowReadyeDescription(object sender, EventArgs args)
        {
            kryptonHeader.Values.Description = string.Format("{0} - {1}",
                                                             Resources.Callflows,
                                                             Resources.Ready);
        }
        #endregion

        #region Methods (1 static) 

        /// <summary>
        /// Returns true for a null workflow and for every workflow whose type is not one of the
        /// three queue types listed. For those three types the result is the current license flag.
        /// For example, a QName_ElderixQueueTimeout workflow gives false when
        /// IsLicensedForElderixCC is false and true when it is true, while any other type gives
        /// true whatever the license says.
        /// </summary>
        static bool ShouldShareQueueWorkflows(IWorkflowEntity workflow)
        {
            // The null test comes first, so Type is never read on a null workflow. The || chain
            // stops at the first matching type.
            if (workflow != null &&
                (workflow.Type == WorkflowType.QName_ElderixQueueCaller ||
                 workflow.Type == WorkflowType.QName_ElderixQueueRetriggered ||
                 workflow.Type == WorkflowType.QName_ElderixQueueTimeout))
            {
                // The license flag is read from the global App.LicenseInfo on every call rather
                // than cached here. A license change seen by LicenseInfo therefore affects the
                // next call.
                return YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForElderixCC;
            }

            // Reached for null workflows and for any type outside the three queue types, so
            // neither case depends on the license.
            return true;
        }

        #endregion
    }
}
