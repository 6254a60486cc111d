/*
 * Pages the members and non-members billing-period-option grids of a dual membership grid, turns a
 * grid's sorted columns into order-by info, and tears the page down. Each navigation handler
 * suspends grid updates, unbinds the grid, asks DataSource to load the requested page, records the
 * page index in a field, reports counts back through the paging event args and rebinds the grid.
 * unhookEvents detaches the handlers wired to the subscriber, employee and billing-period-option
 * dual grids and to three pattern roots, then hands off to the base class. cleanupBeforeDispose
 * clears the child-container flag on two split-layout pages before the base cleanup and removes
 * their containers, plus the internal page's, from the app-wide container collection after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using SortDirection = System.ComponentModel.ListSortDirection;

namespace YourSiteExplorer.Pages
{
    public partial class SubscriberPlanPage : DataPageBase
    {
        #region UI Events

        /// <summary>
        /// Handles first, next and previous page requests from the members paging control;
        /// unhookEvents shows all three events point here. For PageIndex 2 and PageSize 50 it loads
        /// that page of assigned options and stores 2 in
        /// m_currentPageMemberForBillingPeriodOptions.
        /// </summary>
        private void BillingPeriodOptionsMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                // BeginUpdate is paired with the EndUpdate in the finally block, so grid updates
                // resume even when loading throws.
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.BeginUpdate();
                // The grid is unbound while the collection is being loaded and rebound below
                // whichever branch runs; if an exception escapes after this line the grid is left
                // with no data source.
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = null;

                // The load runs only when the assigned collection already exists; this handler
                // never creates it. The page index is recorded only after the load returns without
                // throwing.
                if (DataSource.AssignedBillingPeriodOptions != null)
                {
                    DataSource.LoadAssignedBillingPeriodOptions(e.PageIndex, e.PageSize);
                    m_currentPageMemberForBillingPeriodOptions = e.PageIndex;
                }

                // Checked again after the load. A null collection reports zero records and
                // cancels, so the paging control treats the navigation as not having happened.
                if (DataSource.AssignedBillingPeriodOptions == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }

                else
                {
                    // RecordCount is the size of the page just loaded, while TotalRecordCount
                    // comes from a separate count across all pages. With 120 records and pages of
                    // 50, the third page gives RecordCount 20 while TotalRecordCount stays 120.
                    e.RecordCount = DataSource.AssignedBillingPeriodOptions.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfAssignedBillingPeriodOptions();
                    e.HasMorePages =
                        DataSource.AssignedBillingPeriodOptions.HasMorePages;
                }

                // Rebinding happens in both branches; when the collection is null the grid ends up
                // with a null source, the same as after the unbind above.
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource =
                    DataSource.AssignedBillingPeriodOptions;
            }
            catch (Exception)
            {
                // Any failure in loading, counting or rebinding cancels the navigation. If the
                // load itself threw, the stored page index keeps its previous value.
                e.Cancel = true;
            }
            finally
            {
                // Closes the BeginUpdate above on every path.
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Mirror of the members handler for the non-members grid, using the unassigned collection,
        /// its own total count and m_currentPageNonMemberForBillingPeriodOptions; the same null,
        /// cancel and exception rules apply.
        /// </summary>
        private void BillingPeriodOptionsNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.BeginUpdate();
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = null;

                if (DataSource.UnassignedBillingPeriodOptions != null)
                {
                    DataSource.LoadUnassignedBillingPeriodOptions(e.PageIndex, e.PageSize);
                    m_currentPageNonMemberForBillingPeriodOptions = e.PageIndex;

                }

                // A collection that is still null after the load yields zero counts and a
                // cancelled navigation.
                if (DataSource.UnassignedBillingPeriodOptions == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }

                else
                {
                    // The same as the members side: the page's own count, the total from a
                    // separate query, and the collection's HasMorePages flag.
                    e.RecordCount = DataSource.UnassignedBillingPeriodOptions.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfUnassignedBillingPeriodOptions();
                    e.HasMorePages = DataSource.UnassignedBillingPeriodOptions.HasMorePages;
                }

                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource =
                    DataSource.UnassignedBillingPeriodOptions;
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            finally
            {
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.EndUpdate(true);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds order-by info from the columns the grid is sorted on. The first entity in the
        /// collection resolves each column name to a property, so an empty collection or a null
        /// first entity returns an empty list. A grid sorted by Name ascending, then Id descending,
        /// yields two entries in that order.
        /// </summary>
        private IEnumerable<OrderByInfo> GetColumnSortInfo(GroupingFilteredList filteredList, IEntityCollection collection)
        {
            if (collection.Count > 0)
            {
                IEntity anEntity = collection.First();
                if (anEntity != null)
                {
                    // Column order in SortedColumns is kept, which preserves sort priority.
                    // ToArray copies the columns before projecting, and ToList fixes the result so
                    // later changes to the grid's sort do not alter it.
                    return ((TableDescriptor) filteredList.Grid.TableDescriptor).SortedColumns
                        .ToArray()
                        .Select(aCol => new OrderByInfo(anEntity.GetPropertyInfoByName(aCol.Name), aCol.SortDirection))
                        .ToList();

                }
            }

            return new List<OrderByInfo>();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Detaches the handlers this page attached to its controls and data, so they no longer
        /// call into the page once it is torn down. The subscriber dual grid is guarded only by a
        /// null check on itself. The employee and billing-period-option grids are also guarded by a
        /// check on their members Grid.
        /// </summary>
        protected override void unhookEvents()
        {
            // Drops the six cached search result sets (members and non-members for subscribers,
            // employees and billing period options) so the page stops holding them.
            m_subscriberMembersSearchResults = null;
            m_subscriberNonMembersSearchResults = null;
            m_employeeMembersSearchResults = null;
            m_employeeNonMembersSearchResults = null;
            m_billingPeriodOptionMembersSearchResults = null;
            m_billingPeriodOptionNonMembersSearchResults = null;

            dateTimePickerAdvMinDurationToCost.KeyUp -= dateTimePickerAdvMinDurationToCost_KeyUp;

            if (dualGridMembershipSubscriber != null)
            {
                dualGridMembershipSubscriber.AddingToSelectedList -=
                    dualGridMembershipSubscriber_AddingToSelectedList;
                dualGridMembershipSubscriber.RemovingFromSelectedList -=
                    dualGridMembershipSubscriber_RemovingFromSelectedList;

                // One Changed and one Changing handler are shared by both grids of a dual grid, so
                // each must be removed from the members and the non-members table descriptor.
                dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Changed
                    -= SortedColumns_ChangedSubscriber;
                dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed
                    -= SortedColumns_ChangedSubscriber;
                dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Changing
                    -= SortedColumns_ChangingSubscriber;
                dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing
                    -= SortedColumns_ChangingSubscriber;

                // Each paging control has its first, next and previous events bound to the same
                // navigation handler, so all three are removed.
                if (dualGridMembershipSubscriber.MembersPagingControl != null)
                {
                    dualGridMembershipSubscriber.MembersPagingControl.NavigateToFirstPage -=
                        SubscriberMembersPagingControl_Navigation;
                    dualGridMembershipSubscriber.MembersPagingControl.NavigateToNextPage -=
                        SubscriberMembersPagingControl_Navigation;
                    dualGridMembershipSubscriber.MembersPagingControl.NavigateToPrevPage -=
                        SubscriberMembersPagingControl_Navigation;
                }

                if (dualGridMembershipSubscriber.NonMembersPagingControl != null)
                {
                    dualGridMembershipSubscriber.NonMembersPagingControl.NavigateToFirstPage -=
                        SubscriberNonMembersPagingControl_Navigation;
                    dualGridMembershipSubscriber.NonMembersPagingControl.NavigateToNextPage -=
                        SubscriberNonMembersPagingControl_Navigation;
                    dualGridMembershipSubscriber.NonMembersPagingControl.NavigateToPrevPage -=
                        SubscriberNonMembersPagingControl_Navigation;
                }
            }

            if (dualGridMembershipEmployee != null)
            {
                if (dualGridMembershipEmployee.GridMembers.Grid != null)
                {
                    dualGridMembershipEmployee.AddingToSelectedList -=
                        dualGridMembershipEmployee_AddingToSelectedList;
                    dualGridMembershipEmployee.RemovingFromSelectedList -=
                        dualGridMembershipEmployee_RemovingFromSelectedList;

                    // DualMembershipGrids_Table_QueryCellStyleInfo is shared by the employee and
                    // billing-period-option grids and is removed from each table separately.
                    dualGridMembershipEmployee.GridMembers.Grid.Table.QueryCellStyleInfo -=
                        DualMembershipGrids_Table_QueryCellStyleInfo;
                    dualGridMembershipEmployee.GridNonMembers.Grid.Table.QueryCellStyleInfo -=
                        DualMembershipGrids_Table_QueryCellStyleInfo;

                    dualGridMembershipEmployee.MembersPagingControl.NavigateToFirstPage -=
                        EmployeeMembersPagingControl_Navigation;
                    dualGridMembershipEmployee.MembersPagingControl.NavigateToNextPage -=
                        EmployeeMembersPagingControl_Navigation;
                    dualGridMembershipEmployee.MembersPagingControl.NavigateToPrevPage -=
                        EmployeeMembersPagingControl_Navigation;

                    dualGridMembershipEmployee.NonMembersPagingControl.NavigateToFirstPage -=
                        EmployeeNonMembersPagingControl_Navigation;
                    dualGridMembershipEmployee.NonMembersPagingControl.NavigateToNextPage -=
                        EmployeeNonMembersPagingControl_Navigation;
                    dualGridMembershipEmployee.NonMembersPagingControl.NavigateToPrevPage -=
                        EmployeeNonMembersPagingControl_Navigation;

                    // Members and non-members grids have separate DragDrop and DragOver handlers,
                    // so four removals are needed here.
                    dualGridMembershipEmployee.GridMembers.Grid.DragDrop -=
                        EmployeeGridMembers_DragDrop;
                    dualGridMembershipEmployee.GridMembers.Grid.DragOver -=
                        EmployeeGridMembers_DragOver;
                    dualGridMembershipEmployee.GridNonMembers.Grid.DragDrop -=
                        EmployeeGridNonMembers_DragDrop;
                    dualGridMembershipEmployee.GridNonMembers.Grid.DragOver -=
                        EmployeeGridNonMembers_DragOver;

                    dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Changed
                        -= SortedColumns_ChangedEmployee;
                    dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed
                        -= SortedColumns_ChangedEmployee;
                    dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Changing
                        -= SortedColumns_ChangingEmployee;
                    dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing
                        -= SortedColumns_ChangingEmployee;
                }
            }

            // Detaches everything wired to the billing-period-option dual grid, including the two
            // paging handlers defined at the top of this file.
            if (dualGridMembershipBillingPeriodOptions != null)
            {
                if (dualGridMembershipBillingPeriodOptions.GridMembers.Grid != null)
                {
                    dualGridMembershipBillingPeriodOptions.AddingToSelectedList -=
                        dualGridMembershipBillingPeriodOptions_AddingToSelectedList;
                    dualGridMembershipBillingPeriodOptions.RemovingFromSelectedList -=
                        dualGridMembershipBillingPeriodOptions_RemovingFromSelectedList;

                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Table.QueryCellStyleInfo -=
                        DualMembershipGrids_Table_QueryCellStyleInfo;
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Table.QueryCellStyleInfo -=
                        DualMembershipGrids_Table_QueryCellStyleInfo;

                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DragDrop -=
                        BillingPeriodOptionsGridMembers_DragDrop;
                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DragOver -=
                        BillingPeriodOptionsGridMembers_DragOver;
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DragDrop -=
                        BillingPeriodOptionsGridNonMembers_DragDrop;
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DragOver -=
                        BillingPeriodOptionsGridNonMembers_DragOver;

                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Changed
                        -= SortedColumns_ChangedBillingPeriodOptions;
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed
                        -= SortedColumns_ChangedBillingPeriodOptions;
                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Changing
                        -= SortedColumns_ChangingBillingPeriodOptions;
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing
                        -= SortedColumns_ChangingBillingPeriodOptions;

                    // The paging controls are null-checked individually; when one is absent, the
                    // other still gets its handlers removed.
                    if (dualGridMembershipBillingPeriodOptions.MembersPagingControl != null)
                    {
                        dualGridMembershipBillingPeriodOptions.MembersPagingControl.NavigateToFirstPage -=
                            BillingPeriodOptionsMembersPagingControl_Navigation;
                        dualGridMembershipBillingPeriodOptions.MembersPagingControl.NavigateToNextPage -=
                            BillingPeriodOptionsMembersPagingControl_Navigation;
                        dualGridMembershipBillingPeriodOptions.MembersPagingControl.NavigateToPrevPage -=
                            BillingPeriodOptionsMembersPagingControl_Navigation;
                    }

                    if (dualGridMembershipBillingPeriodOptions.NonMembersPagingControl != null)
                    {
                        dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.NavigateToFirstPage -=
                            BillingPeriodOptionsNonMembersPagingControl_Navigation;
                        dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.NavigateToNextPage -=
                            BillingPeriodOptionsNonMembersPagingControl_Navigation;
                        dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.NavigateToPrevPage -=
                            BillingPeriodOptionsNonMembersPagingControl_Navigation;
                    }
                }
            }

            // One validation handler is attached to the inbound, internal and outbound pattern
            // roots, so it is removed from all three. The root getters are called only when
            // DataSource is set.
            if (DataSource != null)
            {
                DataSource.GetInboundPatternRoot().ValidationError -= SubscriberPlanPropertiesPage_ValidationError;
                DataSource.GetInternalPatternRoot().ValidationError -= SubscriberPlanPropertiesPage_ValidationError;
                DataSource.GetOutboundPatternRoot().ValidationError -= SubscriberPlanPropertiesPage_ValidationError;
            }

            // The base unhook runs last, after every page-specific detachment.
            base.unhookEvents();

              }

        /// <summary>
        /// Clears the child-container flag on the inbound and outbound split-layout pages'
        /// containers before the base cleanup runs. After the base cleanup it removes those
        /// containers and the internal property page's container from the app-wide
        /// BusinessObjectContainers collection.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            if (subscriberPlanInboundSplitLayoutPage.DataSourceContainer != null)
            {
                subscriberPlanInboundSplitLayoutPage.DataSourceContainer.IsChildContainer = false;
            }
            if (subscriberPlanOutboundSplitLayoutPage.DataSourceContainer != null)
            {
                subscriberPlanOutboundSplitLayoutPage.DataSourceContainer.IsChildContainer = false;
            }
            
            // The flag changes above happen before this call and the removals below happen after
            // it; keep that order when editing.
            base.cleanupBeforeDispose();

            // Each container is checked for null again here, because the base cleanup runs between
            // the two checks.
            if (subscriberPlanInboundSplitLayoutPage.DataSourceContainer != null)
            {
                YourSiteExplorer.ObjectModel.App.BusinessObjectContainers.Remove(subscriberPlanInboundSplitLayoutPage.DataSourceContainer);
            }
            if (subscriberPlanOutboundSplitLayoutPage.DataSourceContainer != null)
            {
                YourSiteExplorer.ObjectModel.App.BusinessObjectContainers.Remove(subscriberPlanOutboundSplitLayoutPage.DataSourceContainer);
            }

            // The internal property page's container is removed from the app-wide collection, but
            // it is not part of the flag-clearing step above; only the two split-layout containers
            // get that.
            if (InternalPropertyPage.DataSourceContainer != null)
            {
                YourSiteExplorer.ObjectModel.App.BusinessObjectContainers.Remove(InternalPropertyPage.DataSourceContainer);
            }
        }
        

        #endregion
    }
}
