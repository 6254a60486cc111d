using System;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class SubscriberPlanPage : DataPageBase
    {
        #region Member Grid User Controls/ Related methods

        /// <summary>
        /// Restores the subscriber member grid to the assigned list after a search is cleared; the
        /// ordering is applied to the collection before LoadAssignedSubscribers runs, so the load
        /// sees that ordering.
        /// </summary>
        private void SubscriberMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridMembershipSubscriber.MembersPagingControl;
            // Unbinding before the collection is re-sorted and reloaded keeps the grid from
            // showing the collection part-way through the change.
            dualGridMembershipSubscriber.GridMembers.Grid.DataSource = null;

            // Search in cache (the data source cache)
            if (pagingControl.CurrentFilterString == null || pagingControl.CurrentFilterString == string.Empty)
            {
                // Sort memory collection
                if (dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    // Only the first sorted column is carried over: a grid sorted by column A and
                    // then column B orders the collection by A alone.
                    SortColumnDescriptor sortColumn = dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    // ClearOrderBy drops any earlier ordering so OrderBy does not add to it;
                    // GetPropertyInfoByName maps the grid column name to the property that the
                    // ordering uses.
                    DataSource.AssignedSubscribers.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
                else
                {
                    // With no sorted column both the ordering and the filter conditions are
                    // cleared; when CurrentFilterString has text neither branch runs and the
                    // collection keeps its current ordering and conditions.
                    DataSource.AssignedSubscribers.ClearOrderBy().ClearWhere();
                }
            }

            // Member grids bind the return value of the load directly, with the page size taken
            // from the paging control; Initialize then receives page 1, the rows actually loaded
            // and the overall total, e.g. a page size of 25 over 60 assigned subscribers gives 1,
            // 25, 60.
            dualGridMembershipSubscriber.GridMembers.Grid.DataSource = DataSource.LoadAssignedSubscribers(1,
                pagingControl.CurrentPageSize);
            /* Initialize PagingControl */
            pagingControl.Initialize(1, DataSource.AssignedSubscribers.Count, DataSource.TotalNumberOfAssignedSubscribers());
            // A null search result marks that no search is active until PerformSearch fills the
            // field again.
            m_subscriberMembersSearchResults = null;
        }

        /// <summary>
        /// Runs a subscriber member search and shows page one of the result, with the paging total
        /// reduced by the count the synchronization step returns.
        /// </summary>
        private void SubscriberMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // The result field is passed by ref so performMembershipSearch can replace it; the
            // paging control, grid and source collection passed with it all belong to the
            // subscriber member grid.
            performMembershipSearch(e, ref m_subscriberMembersSearchResults, dualGridMembershipSubscriber.MembersPagingControl, dualGridMembershipSubscriber.GridMembers, DataSource.AssignedSubscribers);
            // The result's first page is loaded with App.Options.PageSize rather than the paging
            // control's size, cast to SubscriberCollection and handed to
            // SynchronizeAssignedSubscriber with false; its return value, kept as deleted, feeds
            // the total below.
            dualGridMembershipSubscriber.GridMembers.Grid.DataSource = null;

            // Synchronize all subscribers
            int deleted = DataSource.SynchronizeAssignedSubscriber(m_subscriberMembersSearchResults.Load(1, App.Options.PageSize) as SubscriberCollection, false); // for obtaining the soft deleted records 
            // From here the grid shows the search result collection, not
            // DataSource.AssignedSubscribers.
            dualGridMembershipSubscriber.GridMembers.Grid.DataSource = m_subscriberMembersSearchResults;
            // The check reads the grid's DataSource back, so it is true when the stored search
            // result is null.
            if (dualGridMembershipSubscriber.GridMembers.Grid.DataSource == null)
            {
                // With nothing bound the paging control is set to page 1, zero rows and -1 as its
                // total.
                dualGridMembershipSubscriber.MembersPagingControl.Initialize(1, 0, -1);
            }
            else
            {
                // The total is the result's record count minus the synchronized count: a result of
                // 50 records with deleted equal to 3 gives the paging control a total of 47.
                dualGridMembershipSubscriber.MembersPagingControl.Initialize(1, m_subscriberMembersSearchResults.Count, m_subscriberMembersSearchResults.TotalNumberOfRecords - deleted);
            }
        }

        /// <Summary>
        /// Event handler called when the PagingControl raises the "Navigation" event.
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void SubscriberMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                // BeginUpdate suspends grid painting until the finally block calls
                // EndUpdate(true), which runs after success, cancellation or an exception.
                dualGridMembershipSubscriber.GridMembers.Grid.BeginUpdate();
                dualGridMembershipSubscriber.GridMembers.Grid.DataSource = null;

                // The page is loaded only when the collection exists; the page index is stored
                // only once the load returns without throwing.
                if (DataSource.AssignedSubscribers != null)
                {
                    DataSource.LoadAssignedSubscribers(e.PageIndex, e.PageSize);
                    // If the load throws, this assignment is skipped and the previously stored
                    // page index stays in place.
                    m_currentPageMemberForSubscriber = e.PageIndex;
                }

                // A null collection reports zero records and sets Cancel, telling the paging
                // control the move did not take place.
                if (DataSource.AssignedSubscribers == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }
                else
                {
                    // Counts come from the collection after the load, e.g. page 3 with page size
                    // 25 over 60 records would report 10 rows and a total of 60.
                    e.RecordCount = DataSource.AssignedSubscribers.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfAssignedSubscribers();
                    // HasMorePages is read from the collection itself rather than worked out from
                    // the two counts.
                    e.HasMorePages = DataSource.AssignedSubscribers.HasMorePages;
                }

                // Rebinding happens on both branches, so a null collection leaves the grid empty.
                dualGridMembershipSubscriber.GridMembers.Grid.DataSource = DataSource.AssignedSubscribers;
            }
            catch (Exception)
            {
                // Any failure while loading is swallowed and surfaces only as a cancelled
                // navigation; counts already written to the event arguments stay there.
                e.Cancel = true;
            }
            finally
            {
                dualGridMembershipSubscriber.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Non-member counterpart of the member reset, working on UnassignedSubscribers; here the
        /// grid is bound only after the paging control has its counts.
        /// </summary>
        private void SubscriberNonMembers_SearchReset(object sender, EventArgs e)
        {
            PagingControl pagingControl = dualGridMembershipSubscriber.NonMembersPagingControl;
            // The grid stays unbound while the collection is re-sorted and reloaded.
            dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = null;

            // Search in cache (the data source cache)
            if (pagingControl.CurrentFilterString == null || pagingControl.CurrentFilterString == string.Empty)
            {
                // Sort memory collection
                if (dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sortColumn = dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedSubscribers.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
                else
                {
                    // As in the member reset, a non-empty filter string skips both this and the
                    // sort branch.
                    DataSource.UnassignedSubscribers.ClearOrderBy().ClearWhere();
                }
            }

            // The return value of the load is ignored; the grid is bound to
            // DataSource.UnassignedSubscribers once Initialize has run.
            DataSource.LoadUnassignedSubscribers(1, pagingControl.CurrentPageSize);
            /* Initialize PagingControl */
            pagingControl.Initialize(1, DataSource.UnassignedSubscribers.Count, DataSource.TotalNumberOfUnassignedSubscribers());
            dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = DataSource.UnassignedSubscribers;
            // Clearing only the non-member result leaves the member grid's search state untouched.
            m_subscriberNonMembersSearchResults = null;
        }

        /// <summary>
        /// Same flow as the member search, applied to UnassignedSubscribers with
        /// SynchronizeUnassignedSubscriber supplying the count to subtract.
        /// </summary>
        private void SubscriberNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            performMembershipSearch(e, ref m_subscriberNonMembersSearchResults, dualGridMembershipSubscriber.NonMembersPagingControl, dualGridMembershipSubscriber.GridNonMembers, DataSource.UnassignedSubscribers);
            dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = null;

            // Synchronize all subscribers
            int deleted = DataSource.SynchronizeUnassignedSubscriber(m_subscriberNonMembersSearchResults.Load(1, App.Options.PageSize) as SubscriberCollection, false); // for obtaining the soft deleted records        
            dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = m_subscriberNonMembersSearchResults;
            if (dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource == null)
            {
                // No bound result: page 1, zero rows, -1 as the total.
                dualGridMembershipSubscriber.NonMembersPagingControl.Initialize(1, 0, -1);
            }
            else
            {
                // With 120 result records and deleted equal to 5, the paging control receives a
                // total of 115.
                dualGridMembershipSubscriber.NonMembersPagingControl.Initialize(1, m_subscriberNonMembersSearchResults.Count, m_subscriberNonMembersSearchResults.TotalNumberOfRecords - deleted);
            }
        }

        /// <summary>
        /// Event handler called when the PagingControl raises the "Navigation" event.
        /// </summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void SubscriberNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                // Suspended painting is always paired with the EndUpdate call in the finally
                // block.
                dualGridMembershipSubscriber.GridNonMembers.Grid.BeginUpdate();

                dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = null;

                // The page index field changes only when the collection exists and its load
                // succeeds.
                if (DataSource.UnassignedSubscribers != null)
                {
                    DataSource.LoadUnassignedSubscribers(e.PageIndex, e.PageSize);
                    m_currentPageNonMemberForSubscriber = e.PageIndex;
                }

                if (DataSource.UnassignedSubscribers == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    // Cancel tells the paging control that navigation to the requested page
                    // failed.
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.UnassignedSubscribers.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfUnassignedSubscribers();
                    e.HasMorePages = DataSource.UnassignedSubscribers.HasMorePages;
                }

                // Rebound on every path out of the try body, leaving an empty grid when the
                // collection is null.
                dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = DataSource.UnassignedSubscribers;
            }
            catch (Exception)
            {
                // Exceptions are not rethrown; the caller sees only Cancel set.
                e.Cancel = true;
            }
            finally
            {
                dualGridMembershipSubscriber.GridNonMembers.Grid.EndUpdate(true);
            }
        }
        #endregion

        #region Dual Membership Grids Related methods

        /// <summary>
        /// Shared QueryCellStyleInfo handler: for each queried cell it makes the font bold when the
        /// row's bound object has unsaved edits or is flagged as a new group member.
        /// </summary>
        private void DualMembershipGrids_Table_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                // GetRecord gives null for display elements that are not records, such as captions
                // or headers, and their style is then left as it was.
                Record row = e.TableCellIdentity.DisplayElement.GetRecord();
                if (row != null)
                {
                    // Rows whose object does not implement IEditableBusinessObject give null here
                    // and end up with a non-bold font.
                    IEditableBusinessObject editorObject = row.GetData() as IEditableBusinessObject;
                    // IsNewGroupMember is read only when IsDirty is false, because the || stops at
                    // the first true operand; any exception from the cast or the property is
                    // swallowed by the empty catch, leaving the style unchanged.
                    if (editorObject != null && (editorObject.IsDirty || ((IEntity)editorObject).IsNewGroupMember))
                    {
                        e.Style.Font.Bold = true;
                        return;
                    }
                    // Setting false explicitly gives clean rows a normal weight instead of
                    // depending on whatever the style already held.
                    e.Style.Font.Bold = false;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Member Grid User Controls/ Related methods

        /// <Summary>
        /// Event handler called when the PerformSearch event is fired for "Members" on the Employee
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Employee member search: the same steps as the subscriber handlers, with
            // AssignedEmployees as the source and EmployeeCollection as the cast type for the
            // synchronized page.
            performMembershipSearch(e, ref m_employeeMembersSearchResults, dualGridMembershipEmployee.MembersPagingControl, dualGridMembershipEmployee.GridMembers, DataSource.AssignedEmployees);
            dualGridMembershipEmployee.GridMembers.Grid.DataSource = null;

            // Synchronize all employees
            int deleted = DataSource.SynchronizeAssignedEmployee(m_employeeMembersSearchResults.Load(1, App.Options.PageSize) as EmployeeCollection, false); // for obtaining the soft deleted records 
            dualGridMembershipEmployee.GridMembers.Grid.DataSource = m_employeeMembersSearchResults;
            if (dualGridMembershipEmployee.GridMembers.Grid.DataSource == null)
            {
                // Empty outcome: page 1, zero rows, -1 as the total.
                dualGridMembershipEmployee.MembersPagingControl.Initialize(1, 0, -1);
            }
            else
            {
                // The total shown is the result's record count minus the employees reported by
                // SynchronizeAssignedEmployee.
                dualGridMembershipEmployee.MembersPagingControl.Initialize(1, m_employeeMembersSearchResults.Count, m_employeeMembersSearchResults.TotalNumberOfRecords - deleted);
            }
        }

        /// <Summary>
        /// Event handler called when the members PagingControl raises the "Navigation" event.
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                // EndUpdate(true) in the finally block undoes this on every exit path.
                dualGridMembershipEmployee.GridMembers.Grid.BeginUpdate();

                dualGridMembershipEmployee.GridMembers.Grid.DataSource = null;

                if (DataSource.AssignedEmployees != null)
                {
                    DataSource.LoadAssignedEmployees(e.PageIndex, e.PageSize);
                    // Recorded only after LoadAssignedEmployees returns without throwing.
                    m_currentPageMemberForEmployee = e.PageIndex;
                }

                if (DataSource.AssignedEmployees == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.AssignedEmployees.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfAssignedEmployees();
                    e.HasMorePages = DataSource.AssignedEmployees.HasMorePages;
                }

                dualGridMembershipEmployee.GridMembers.Grid.DataSource = DataSource.AssignedEmployees;
            }
            catch (Exception)
            {
                // Load failures are swallowed and reported only through Cancel.
                e.Cancel = true;
            }
            finally
            {
                dualGridMembershipEmployee.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <Summary>
        /// Event handler called when the SearchReset event is fired for "Members".
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeMembers_SearchReset(object sender, EventArgs e)
        {
            // Employee member reset: detaches the grid, reorders or clears the assigned employee
            // collection, reloads page one and discards the member search result.
            PagingControl pagingControl = dualGridMembershipEmployee.MembersPagingControl;
            dualGridMembershipEmployee.GridMembers.Grid.DataSource = null;

            // Search in cache (the data source cache)
            if (pagingControl.CurrentFilterString == null || pagingControl.CurrentFilterString == string.Empty)
            {
                // Sort memory collection
                if (dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sortColumn = dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    // Only the grid's first sorted column is applied to the collection.
                    DataSource.AssignedEmployees.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
                else
                {
                    DataSource.AssignedEmployees.ClearOrderBy().ClearWhere();
                }
            }

            // The load result is bound straight away, so the grid is already showing page one when
            // Initialize runs.
            dualGridMembershipEmployee.GridMembers.Grid.DataSource = DataSource.LoadAssignedEmployees(1,
                pagingControl.CurrentPageSize);
            /* Initialize PagingControl */
            pagingControl.Initialize(1, DataSource.AssignedEmployees.Count, DataSource.TotalNumberOfAssignedEmployees());
            // Clearing the field marks that no employee member search is active.
            m_employeeMembersSearchResults = null;
        }

        /// <Summary>
        /// Event handler called when the PerformSearch event is fired for "Non Members".
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Non-member employee search on UnassignedEmployees, synchronized through
            // SynchronizeUnassignedEmployee.
            performMembershipSearch(e, ref m_employeeNonMembersSearchResults, dualGridMembershipEmployee.NonMembersPagingControl, dualGridMembershipEmployee.GridNonMembers, DataSource.UnassignedEmployees);
            dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = null;

            // Synchronize all employees
            int deleted = DataSource.SynchronizeUnassignedEmployee(m_employeeNonMembersSearchResults.Load(1, App.Options.PageSize) as EmployeeCollection, false); // for obtaining the soft deleted records 
            dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = m_employeeNonMembersSearchResults;
            if (dualGridMembershipEmployee.GridNonMembers.Grid.DataSource == null)
            {
                dualGridMembershipEmployee.NonMembersPagingControl.Initialize(1, 0, -1);
            }
            else
            {
                // The paging total equals TotalNumberOfRecords minus the synchronized count, e.g.
                // 40 minus 2 gives 38.
                dualGridMembershipEmployee.NonMembersPagingControl.Initialize(1, m_employeeNonMembersSearchResults.Count, m_employeeNonMembersSearchResults.TotalNumberOfRecords - deleted);
            }
        }

        /// <summary>
        /// Event handler called when the SearchReset event is fired for "Non Members".
        /// </summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeNonMembers_SearchReset(object sender, EventArgs e)
        {
            // Non-member employee reset; unlike the member reset, the grid is bound after
            // Initialize rather than to the load's return value.
            PagingControl pagingControl = dualGridMembershipEmployee.NonMembersPagingControl;
            dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = null;

            // Search in cache (the data source cache)
            if (pagingControl.CurrentFilterString == null || pagingControl.CurrentFilterString == string.Empty)
            {
                // Sort memory collection
                if (dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sortColumn = dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedEmployees.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
                else
                {
                    // A non-empty filter string skips this branch as well, keeping the
                    // collection's current ordering and conditions.
                    DataSource.UnassignedEmployees.ClearOrderBy().ClearWhere();
                }
            }

            DataSource.LoadUnassignedEmployees(1, pagingControl.CurrentPageSize);
            /* Initialize PagingControl */
            pagingControl.Initialize(1, DataSource.UnassignedEmployees.Count, DataSource.TotalNumberOfUnassignedEmployees());
            // Bound to the collection property, which holds the page just loaded.
            dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = DataSource.UnassignedEmployees;
            // Leaves the member employee search result untouched.
            m_employeeNonMembersSearchResults = null;
        }

        /// <summary>
        /// Event handler called when the non members PagingControl raises the "Navigation" event.
        /// </summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            // Same suspend, load, report, rebind sequence as the other navigation handlers, for
            // unassigned employees.
            try
            {
                dualGridMembershipEmployee.GridNonMembers.Grid.BeginUpdate();

                dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = null;

                if (DataSource.UnassignedEmployees != null)
                {
                    DataSource.LoadUnassignedEmployees(e.PageIndex, e.PageSize);
                    // Not reached when the load throws, so the earlier page index is kept.
                    m_currentPageNonMemberForEmployee = e.PageIndex;
                }

                if (DataSource.UnassignedEmployees == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    // A null collection cancels the move with zero counts.
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.UnassignedEmployees.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfUnassignedEmployees();
                    e.HasMorePages = DataSource.UnassignedEmployees.HasMorePages;
                }

                dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = DataSource.UnassignedEmployees;
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            finally
            {
                // Resumes painting whether the navigation succeeded, was cancelled or threw.
                dualGridMembershipEmployee.GridNonMembers.Grid.EndUpdate(true);
            }
        }
        #endregion

        #region Dual Membership Grids Related methods
        /// <Summary>
        /// Event handler called when the PerformSearch event is fired for "Non Members".
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void GridNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Billing period option non-member search; the page is synchronized through
            // SynchronizeUnassignedBillingPeriodOption as a BillingPeriodOptionCollection.
            performMembershipSearch(e, ref m_billingPeriodOptionNonMembersSearchResults, dualGridMembershipBillingPeriodOptions.NonMembersPagingControl, dualGridMembershipBillingPeriodOptions.GridNonMembers, DataSource.UnassignedBillingPeriodOptions);
            dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = null;

            // Synchronize all billing period options
            int deleted = DataSource.SynchronizeUnassignedBillingPeriodOption(m_billingPeriodOptionNonMembersSearchResults.Load(1, App.Options.PageSize) as BillingPeriodOptionCollection, false); // for obtaining the soft deleted records 
            dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = m_billingPeriodOptionNonMembersSearchResults;
            if (dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource == null)
            {
                // No bound result: page 1, zero rows, -1 as the total.
                dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.Initialize(1, 0, -1);
            }
            else
            {
                // The paging total is the result's record count minus the count that
                // synchronization returned.
                dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.Initialize(1, m_billingPeriodOptionNonMembersSearchResults.Count, m_billingPeriodOptionNonMembersSearchResults.TotalNumberOfRecords - deleted);
            }
        }

        /// <Summary>
        /// Event handler called when the SearchReset event is fired for "Non Members".
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void GridNonMembers_SearchReset(object sender, EventArgs e)
        {
            // Billing period option non-member reset, following the same order: unbind, reorder or
            // clear, load page one, initialize paging, rebind, discard the result.
            PagingControl pagingControl = dualGridMembershipBillingPeriodOptions.NonMembersPagingControl;
            dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = null;

            // Search in cache (the data source cache)
            if (pagingControl.CurrentFilterString == null || pagingControl.CurrentFilterString == string.Empty)
            {
                // Sort memory collection
                if (dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sortColumn = dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedBillingPeriodOptions.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
                else
                {
                    // Runs only when no filter text is set and the grid has no sorted column.
                    DataSource.UnassignedBillingPeriodOptions.ClearOrderBy().ClearWhere();
                }
            }

            // Page size comes from the paging control; the return value is unused because the
            // collection property is bound below.
            DataSource.LoadUnassignedBillingPeriodOptions(1, pagingControl.CurrentPageSize);
            /* Initialize PagingControl */
            pagingControl.Initialize(1, DataSource.UnassignedBillingPeriodOptions.Count, DataSource.TotalNumberOfUnassignedBillingPeriodOptions());
            dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource =DataSource.UnassignedBillingPeriodOptions;
            // Marks that no non-member billing period option search is active.
            m_billingPeriodOptionNonMembersSearchResults = null;
        }

        /// <Summary>
        /// Event handler called when the PerformSearch event is fired for "Members".
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void GridMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Billing period option member search on AssignedBillingPeriodOptions, synchronized
            // through SynchronizeAssignedBillingPeriodOption.
            performMembershipSearch(e, ref m_billingPeriodOptionMembersSearchResults, dualGridMembershipBillingPeriodOptions.MembersPagingControl, dualGridMembershipBillingPeriodOptions.GridMembers, DataSource.AssignedBillingPeriodOptions);
            dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = null;

            // Synchronize all billing period options
            int deleted = DataSource.SynchronizeAssignedBillingPeriodOption(m_billingPeriodOptionMembersSearchResults.Load(1, App.Options.PageSize) as BillingPeriodOptionCollection, false); // for obtaining the soft deleted records 
            dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = m_billingPeriodOptionMembersSearchResults;
            if (dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource == null)
            {
                // Empty outcome: page 1, zero rows, -1 as the total.
                dualGridMembershipBillingPeriodOptions.MembersPagingControl.Initialize(1, 0, -1);
            }
            else
            {
                // With 30 result records and deleted equal to 4, the paging control receives a
                // total of 26.
                dualGridMembershipBillingPeriodOptions.MembersPagingControl.Initialize(1, m_billingPeriodOptionMembersSearchResults.Count, m_billingPeriodOptionMembersSearchResults.TotalNumberOfRecords - deleted);
            }
        }

        /// <Summary>
        /// Event handler called when the SearchReset event is fired for "Members".
        /// </Summary>
        /// <param name="sender">Publisher object.</param>
        /// <param name="e">Event arguments.</param>
        private void GridMembers_SearchReset(object sender, EventArgs e)
        {
            // Billing period option member reset, mirroring the other member resets.
            PagingControl pagingControl = dualGridMembershipBillingPeriodOptions.MembersPagingControl;
            dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = null;
           
            // Search in cache (the data source cache)
            if (pagingControl.CurrentFilterString == null || pagingControl.CurrentFilterString == string.Empty)
            {
                // Sort memory collection
                if (dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor sortColumn = dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    // ClearOrderBy first, so only the grid's first sorted column orders the
                    // collection.
                    DataSource.AssignedBillingPeriodOptions.ClearOrderBy().OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
                else
                {
                    DataSource.AssignedBillingPeriodOptions.ClearOrderBy().ClearWhere();
                }
            }

            // The loaded page is bound directly as the grid's data source before the paging
            // control is initialized.
            dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = DataSource.LoadAssignedBillingPeriodOptions(1,
                pagingControl.CurrentPageSize);
            /* Initialize PagingControl */
            pagingControl.Initialize(1, DataSource.AssignedBillingPeriodOptions.Count, DataSource.TotalNumberOfAssignedBillingPeriodOptions());
            // Discarding the result means a later search starts from a null field passed by ref.
            m_billingPeriodOptionMembersSearchResults = null;
        }
        #endregion
    }
}
