/*
 * Sets up and keeps in sync three dual membership controls on the subscriber plan page, for
 * subscribers, employees and billing period options, each pairing a members grid with a
 * non-members grid. The create methods build read-only, filterable and non-groupable columns for
 * both grids of a pair, giving the non-members grid clones of the members grid's column
 * descriptors. When a sort column is added to or removed from either grid, the Changed handler
 * rebuilds the sort info for both grids into shared fields. It then calls the pair's initialize
 * method, which applies that ordering, reloads the current page of each list and resets the paging
 * controls. The Changing handlers clear selection and reinitialize both grids while detached from
 * the event. The validation handler prefixes a rule's description with the failing control's name
 * before passing it to the information bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel;
using Control = System.Windows.Forms.Control;
using UITypeEditor = System.Drawing.Design.UITypeEditor;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class SubscriberPlanPage : DataPageBase
    {
        #region Methods
        /// <summary>
        /// Raised after the employee grids' sorted-column collection changes; the nested checks
        /// pass only for a non-null SortColumnDescriptor being added or removed, so any other
        /// action or item type leaves the data untouched.
        /// </summary>
        private void SortedColumns_ChangedEmployee(object sender, ListPropertyChangedEventArgs e)
        {
            // sort non member grid
            if (e.Item != null)
                if (e.Item is SortColumnDescriptor)
                    if (e.Action == ListPropertyChangedType.Add || e.Action == ListPropertyChangedType.Remove)
                    {
                        // Both grids' sort info is rebuilt whichever grid raised the event, so the
                        // two stored orderings are always refreshed together before the reload.
                        ColumnSortOrderByColumnsForNonMembersEmployee = GetColumnSortInfo(dualGridMembershipEmployee.GridNonMembers, DataSource.UnassignedEmployees);

                        // sort member grid
                        ColumnSortOrderByColumnsForMembersEmployee = GetColumnSortInfo(dualGridMembershipEmployee.GridMembers, DataSource.AssignedEmployees);

                        // The reload reads the two fields just assigned, so they must be set
                        // before this call. For example, clicking the Name header in the
                        // non-members grid adds a SortColumnDescriptor, both fields are recomputed
                        // and both lists are fetched again in the new order.
                        initializeDualEmployeeListBoxDataSources();
                    }
        }

        /// <summary>
        /// Runs before the employee grids' sorted columns change and resets both grids; the same
        /// handler serves the members and the non-members grid.
        /// </summary>
        private void SortedColumns_ChangingEmployee(object sender, ListPropertyChangedEventArgs e)
        {
            // The handler is detached from both collections first, so that clearing selection and
            // reinitializing cannot raise Changing back into this method while it runs.
            dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingEmployee;
            dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingEmployee;

            try
            {
                // Selection is dropped in both grids before they are rebuilt, so no record stays
                // selected across the reinitialize.
                dualGridMembershipEmployee.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridMembershipEmployee.GridNonMembers.Grid.Table.SelectedRecords.Clear();

                dualGridMembershipEmployee.GridMembers.Grid.Reinitialize();
                dualGridMembershipEmployee.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Being in finally, the handler is attached again to both collections even when
                // clearing or reinitializing throws; if it was not attached to one of them before,
                // this attaches it there.
                dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingEmployee;
                dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingEmployee;
            }

        }

        /// <summary>
        /// Same filter as for employees: only a non-null SortColumnDescriptor being added or
        /// removed in a subscriber grid leads to a reload.
        /// </summary>
        private void SortedColumns_ChangedSubscriber(object sender, ListPropertyChangedEventArgs e)
        {
            // sort non member grid
            if (e.Item != null)
                if (e.Item is SortColumnDescriptor)
                    if (e.Action == ListPropertyChangedType.Add || e.Action == ListPropertyChangedType.Remove)
                    {
                        // The non-members result goes into the field later read by
                        // initializeDualSubscriberListBoxDataSources for UnassignedSubscribers,
                        // and the members result into the field for AssignedSubscribers.
                        ColumnSortOrderByColumnsForNonMembersSubscriber = GetColumnSortInfo(dualGridMembershipSubscriber.GridNonMembers, DataSource.UnassignedSubscribers);

                        // sort member grid
                        ColumnSortOrderByColumnsForMembersSubscriber = GetColumnSortInfo(dualGridMembershipSubscriber.GridMembers, DataSource.AssignedSubscribers);

                        // Reloads both subscriber lists with the orderings stored just above.
                        initializeDualSubscriberListBoxDataSources();
                    }
        }

        /// <summary>
        /// Subscriber counterpart of SortedColumns_ChangingEmployee: detach from both grids, clear
        /// selection, reinitialize, then reattach.
        /// </summary>
        private void SortedColumns_ChangingSubscriber(object sender, ListPropertyChangedEventArgs e)
        {
            // Detaching from both collections stops the clear and reinitialize calls from
            // re-entering this handler.
            dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingSubscriber;
            dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingSubscriber;

            try
            {
                dualGridMembershipSubscriber.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridMembershipSubscriber.GridNonMembers.Grid.Table.SelectedRecords.Clear();

                dualGridMembershipSubscriber.GridMembers.Grid.Reinitialize();
                dualGridMembershipSubscriber.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Reattached in finally so a failure in the try block still leaves both grids
                // listening.
                dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingSubscriber;
                dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingSubscriber;
            }

        }

        /// <summary>
        /// Billing period options version of the sort handler; other list actions and other item
        /// types are ignored.
        /// </summary>
        private void SortedColumns_ChangedBillingPeriodOptions(object sender, ListPropertyChangedEventArgs e)
        {
            // sort non member grid
            if (e.Item != null)
                if (e.Item is SortColumnDescriptor)
                    if (e.Action == ListPropertyChangedType.Add || e.Action == ListPropertyChangedType.Remove)
                    {
                        // Both orderings are recomputed together; each GetColumnSortInfo call
                        // pairs a grid with the list that feeds it.
                        ColumnSortOrderByColumnsForNonMembersBillingPeriodOptions = GetColumnSortInfo(dualGridMembershipBillingPeriodOptions.GridNonMembers, DataSource.UnassignedBillingPeriodOptions);

                        // sort member grid
                        ColumnSortOrderByColumnsForMembersBillingPeriodOptions = GetColumnSortInfo(dualGridMembershipBillingPeriodOptions.GridMembers, DataSource.AssignedBillingPeriodOptions);

                        // Applies the new orderings by reloading both billing period option lists.
                        initializeDualBillingPeriodOptionsListBoxDataSources();
                    }
        }

        /// <summary>
        /// Clears selection and reinitializes both billing period option grids before their sort
        /// columns change.
        /// </summary>
        private void SortedColumns_ChangingBillingPeriodOptions(object sender, ListPropertyChangedEventArgs e)
        {
            // Removed from both collections first so the grid calls below cannot call back into
            // this handler.
            dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingBillingPeriodOptions;
            dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_ChangingBillingPeriodOptions;

            try
            {
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Table.SelectedRecords.Clear();

                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Reinitialize();
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                // Restored in finally so the handler stays attached after an exception.
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingBillingPeriodOptions;
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_ChangingBillingPeriodOptions;
            }

        }

        /// <summary>
        /// Reloads both subscriber lists from DataSource and then updates the two paging controls;
        /// called after a sort change.
        /// </summary>
        private void initializeDualSubscriberListBoxDataSources()
        {
            // Each list goes through the same steps: ClearWhere and ClearOrderBy, then OrderBy
            // with the stored sort info, then a load of the current page.
            DataSource.AssignedSubscribers.ClearWhere().ClearOrderBy();
            DataSource.AssignedSubscribers.OrderBy(ColumnSortOrderByColumnsForMembersSubscriber);
            // Loads the page stored in m_currentPageMemberForSubscriber, using
            // App.Options.PageSize as the page size.
            DataSource.LoadAssignedSubscribers( m_currentPageMemberForSubscriber, App.Options.PageSize );

            // The non-members list repeats the same steps with its own sort field and page number.
            DataSource.UnassignedSubscribers.ClearWhere().ClearOrderBy();
            DataSource.UnassignedSubscribers.OrderBy(ColumnSortOrderByColumnsForNonMembersSubscriber);
            DataSource.LoadUnassignedSubscribers( m_currentPageNonMemberForSubscriber, App.Options.PageSize );

            // The paging controls are set on the UI thread. Off it, the reset is queued there and
            // starts at page 1; on it, the current page numbers are kept.
            if (dualGridMembershipSubscriber.InvokeRequired)
            {
                // BeginInvoke queues the delegate on the page's thread and returns at once, so the
                // paging controls are updated after this method has returned.
                BeginInvoke((MethodInvoker)delegate
                {
                    // The delegate runs later, so DataSource is checked again at that time before
                    // it is read.
                    if (DataSource != null)
                    {
                        // Each paging control receives a page number, the Count of the loaded list
                        // and the total from DataSource.
                        dualGridMembershipSubscriber.MembersPagingControl.Initialize(1, DataSource.AssignedSubscribers.Count, DataSource.TotalNumberOfAssignedSubscribers());
                        dualGridMembershipSubscriber.NonMembersPagingControl.Initialize(1, DataSource.UnassignedSubscribers.Count, DataSource.TotalNumberOfUnassignedSubscribers());
                    }
                });
            }
            else
            {
                // Here the stored page numbers are passed on, so the paging controls show the same
                // page that was just loaded.
                dualGridMembershipSubscriber.MembersPagingControl.Initialize(m_currentPageMemberForSubscriber, DataSource.AssignedSubscribers.Count, DataSource.TotalNumberOfAssignedSubscribers());
                dualGridMembershipSubscriber.NonMembersPagingControl.Initialize(m_currentPageNonMemberForSubscriber, DataSource.UnassignedSubscribers.Count, DataSource.TotalNumberOfUnassignedSubscribers());
            }
        }

        /// <summary>
        /// Employee counterpart of initializeDualSubscriberListBoxDataSources: apply stored
        /// orderings, load the current pages, then update paging.
        /// </summary>
        private void initializeDualEmployeeListBoxDataSources()
        {
            // The clear, order and load order is the same as for subscribers, using the employee
            // sort fields and page numbers.
            DataSource.AssignedEmployees.ClearWhere().ClearOrderBy();
            DataSource.AssignedEmployees.OrderBy(ColumnSortOrderByColumnsForMembersEmployee);
            DataSource.LoadAssignedEmployees(m_currentPageMemberForEmployee, App.Options.PageSize);

            DataSource.UnassignedEmployees.ClearWhere().ClearOrderBy();
            DataSource.UnassignedEmployees.OrderBy(ColumnSortOrderByColumnsForNonMembersEmployee);
            DataSource.LoadUnassignedEmployees(m_currentPageNonMemberForEmployee, App.Options.PageSize);

            // The paging controls are set on the UI thread. Off it, the reset is queued there and
            // starts at page 1; on it, the current page numbers are kept.
            if (dualGridMembershipEmployee.InvokeRequired)
            {
                // Queued to the page's thread; DataSource is read again inside the delegate when
                // it runs.
                BeginInvoke((MethodInvoker)delegate
                {
                    if (DataSource != null)
                    {
                        dualGridMembershipEmployee.MembersPagingControl.Initialize(1, DataSource.AssignedEmployees.Count, DataSource.TotalNumberOfAssignedEmployees());
                        dualGridMembershipEmployee.NonMembersPagingControl.Initialize(1, DataSource.UnassignedEmployees.Count, DataSource.TotalNumberOfUnassignedEmployees());
                    }
                });
            }
            else
            {
                // On the UI thread the employee paging controls keep
                // m_currentPageMemberForEmployee and m_currentPageNonMemberForEmployee.
                dualGridMembershipEmployee.MembersPagingControl.Initialize(m_currentPageMemberForEmployee, DataSource.AssignedEmployees.Count, DataSource.TotalNumberOfAssignedEmployees());
                dualGridMembershipEmployee.NonMembersPagingControl.Initialize(m_currentPageNonMemberForEmployee, DataSource.UnassignedEmployees.Count, DataSource.TotalNumberOfUnassignedEmployees());
            }
        }

        /// <summary>
        /// Billing period options counterpart: reorder and reload both lists, then update the two
        /// paging controls.
        /// </summary>
        private void initializeDualBillingPeriodOptionsListBoxDataSources()
        {
            DataSource.AssignedBillingPeriodOptions.ClearWhere().ClearOrderBy();
            DataSource.AssignedBillingPeriodOptions.OrderBy(ColumnSortOrderByColumnsForMembersBillingPeriodOptions);
            // Loads the page in m_currentPageMemberForBillingPeriodOptions with
            // App.Options.PageSize rows per page.
            DataSource.LoadAssignedBillingPeriodOptions(m_currentPageMemberForBillingPeriodOptions, App.Options.PageSize);

            DataSource.UnassignedBillingPeriodOptions.ClearWhere().ClearOrderBy();
            DataSource.UnassignedBillingPeriodOptions.OrderBy(ColumnSortOrderByColumnsForNonMembersBillingPeriodOptions);
            DataSource.LoadUnassignedBillingPeriodOptions(m_currentPageNonMemberForBillingPeriodOptions, App.Options.PageSize);

            // The paging controls are set on the UI thread. Off it, the reset is queued there and
            // starts at page 1; on it, the current page numbers are kept.
            if (dualGridMembershipBillingPeriodOptions.InvokeRequired)
            {
                // Runs asynchronously on the page's thread, with a DataSource null check inside.
                BeginInvoke((MethodInvoker)delegate
                {
                    if (DataSource != null)
                    {
                        dualGridMembershipBillingPeriodOptions.MembersPagingControl.Initialize(1, DataSource.AssignedBillingPeriodOptions.Count, DataSource.TotalNumberOfAssignedBillingPeriodOptions());
                        dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.Initialize(1, DataSource.UnassignedBillingPeriodOptions.Count, DataSource.TotalNumberOfUnassignedBillingPeriodOptions());
                    }
                });
            }
            else
            {
                dualGridMembershipBillingPeriodOptions.MembersPagingControl.Initialize(m_currentPageMemberForBillingPeriodOptions, DataSource.AssignedBillingPeriodOptions.Count, DataSource.TotalNumberOfAssignedBillingPeriodOptions());
                dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.Initialize(m_currentPageNonMemberForBillingPeriodOptions, DataSource.UnassignedBillingPeriodOptions.Count, DataSource.TotalNumberOfUnassignedBillingPeriodOptions());
            }
        }

        // method to setup dual grid membership control for subscribers
        private void createSubscriberMembershipControl()
        {
            // The add-all and remove-all buttons are hidden on this control.
            this.dualGridMembershipSubscriber.AddAllButtonVisible = false;
            this.dualGridMembershipSubscriber.RemoveAllButtonVisible = false;

            // setup for assigned grid
            this.dualGridMembershipSubscriber.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipSubscriber.GridMembers.Grid.AutoPopulateRelations = false;

            // clear out the columns for the members grid
            this.dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.Columns.Clear();
            // Name column bound to the items' Name property; its Name is set to the MappingName so
            // the column can be looked up by the same string.
            GridColumnDescriptor NameColumnForMembersSubscriber = new GridColumnDescriptor();
            NameColumnForMembersSubscriber.MappingName = "Name";
            NameColumnForMembersSubscriber.Name = NameColumnForMembersSubscriber.MappingName;
            NameColumnForMembersSubscriber.HeaderText = Resources.Name;
            NameColumnForMembersSubscriber.ReadOnly = true;
            NameColumnForMembersSubscriber.Width = -1;

            // Reporting column, set up the same way as Name but bound to the Reporting property.
            GridColumnDescriptor ReportingColumnForMembersSubscriber = new GridColumnDescriptor();
            ReportingColumnForMembersSubscriber.MappingName = "Reporting";
            ReportingColumnForMembersSubscriber.Name = ReportingColumnForMembersSubscriber.MappingName;
            ReportingColumnForMembersSubscriber.HeaderText = Resources.Reporting;
            ReportingColumnForMembersSubscriber.ReadOnly = true;
            ReportingColumnForMembersSubscriber.Width = -1;


            // Columns were cleared above, so the members grid ends with exactly these two columns.
            this.dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { NameColumnForMembersSubscriber, ReportingColumnForMembersSubscriber });

            // preventing grouping on these columns
            this.dualGridMembershipSubscriber.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameColumnForMembersSubscriber);
            // Both columns are added to the list of columns that cannot be grouped by.
            this.dualGridMembershipSubscriber.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(ReportingColumnForMembersSubscriber);

            // setup the columns to filter on
            this.dualGridMembershipSubscriber.GridMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnForMembersSubscriber);
            // The search toolbar filters on these two members-grid descriptors.
            this.dualGridMembershipSubscriber.GridMembers.GridColumnDescriptorsToFilterOn.Add(ReportingColumnForMembersSubscriber);

            // the user cannot select the members
            this.dualGridMembershipSubscriber.GridMembers.ShowCheckBoxesForEachRecord = false;

            // setup for unassigned grid
            GridColumnDescriptor NameColumnNotMembersSubscriber = NameColumnForMembersSubscriber.Clone();

            // Clones give the non-members grid its own descriptors with the same mapping, header,
            // read-only flag and width, instead of sharing the members grid's instances.
            GridColumnDescriptor ReportingColumnNotMembersSubscriber = ReportingColumnForMembersSubscriber.Clone();

            // Like the members grid, the non-members grid is not bound to the form's
            // CurrencyManager and does not populate related tables on its own.
            this.dualGridMembershipSubscriber.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipSubscriber.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            // The group-by and filter lists below take these clones, matching the columns actually
            // added to this grid.
            this.dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { NameColumnNotMembersSubscriber, ReportingColumnNotMembersSubscriber });

            // preventing grouping on these columns
            this.dualGridMembershipSubscriber.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameColumnNotMembersSubscriber);
            this.dualGridMembershipSubscriber.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(ReportingColumnNotMembersSubscriber);

            // setup the columns to filter on
            this.dualGridMembershipSubscriber.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnNotMembersSubscriber);
            this.dualGridMembershipSubscriber.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(ReportingColumnNotMembersSubscriber);

            // the user cannot select the non-members
            this.dualGridMembershipSubscriber.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            // The top tool strip and search bar are turned on for both grids after their columns
            // and filter lists are in place.
            this.dualGridMembershipSubscriber.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipSubscriber.GridMembers.ShowSearchToolBar = true;
            this.dualGridMembershipSubscriber.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipSubscriber.GridNonMembers.ShowSearchToolBar = true;

        }

        /// <summary>
        /// Same setup as createSubscriberMembershipControl, applied to the employee control: Name
        /// and Reporting columns, cloned for the non-members grid.
        /// </summary>
        private void createEmployeeMembershipControl()
        {
            // Add-all and remove-all are hidden here as well.
            this.dualGridMembershipEmployee.AddAllButtonVisible = false;
            this.dualGridMembershipEmployee.RemoveAllButtonVisible = false;

            // setup for assigned grid
            this.dualGridMembershipEmployee.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipEmployee.GridMembers.Grid.AutoPopulateRelations = false;

            // clear out the columns for the members grid
            this.dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.Columns.Clear();
            // Read-only Name column for the employee members grid; the column collection was
            // emptied just above.
            GridColumnDescriptor NameColumnForMembersEmployee = new GridColumnDescriptor();
            NameColumnForMembersEmployee.MappingName = "Name";
            NameColumnForMembersEmployee.Name = NameColumnForMembersEmployee.MappingName;
            NameColumnForMembersEmployee.HeaderText = Resources.Name;
            NameColumnForMembersEmployee.ReadOnly = true;
            NameColumnForMembersEmployee.Width = -1;

            GridColumnDescriptor ReportingColumnForMembersEmployee = new GridColumnDescriptor();
            ReportingColumnForMembersEmployee.MappingName = "Reporting";
            ReportingColumnForMembersEmployee.Name = ReportingColumnForMembersEmployee.MappingName;
            ReportingColumnForMembersEmployee.HeaderText = Resources.Reporting;
            ReportingColumnForMembersEmployee.ReadOnly = true;
            ReportingColumnForMembersEmployee.Width = -1;


            this.dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { NameColumnForMembersEmployee, ReportingColumnForMembersEmployee });

            // preventing grouping on these columns
            this.dualGridMembershipEmployee.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameColumnForMembersEmployee);
            this.dualGridMembershipEmployee.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(ReportingColumnForMembersEmployee);

            // setup the columns to filter on
            this.dualGridMembershipEmployee.GridMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnForMembersEmployee);
            this.dualGridMembershipEmployee.GridMembers.GridColumnDescriptorsToFilterOn.Add(ReportingColumnForMembersEmployee);

            // the user cannot select the members
            this.dualGridMembershipEmployee.GridMembers.ShowCheckBoxesForEachRecord = false;

            // setup for unassigned grid
            GridColumnDescriptor NameColumnNotMembersEmployee = NameColumnForMembersEmployee.Clone();

            // Clones again give the employee non-members grid its own descriptors.
            GridColumnDescriptor ReportingColumnNotMembersEmployee = ReportingColumnForMembersEmployee.Clone();

            this.dualGridMembershipEmployee.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipEmployee.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { NameColumnNotMembersEmployee, ReportingColumnNotMembersEmployee });

            // preventing grouping on these columns
            this.dualGridMembershipEmployee.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameColumnNotMembersEmployee);
            this.dualGridMembershipEmployee.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(ReportingColumnNotMembersEmployee);

            // setup the columns to filter on
            this.dualGridMembershipEmployee.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnNotMembersEmployee);
            this.dualGridMembershipEmployee.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(ReportingColumnNotMembersEmployee);

            // the user cannot select the non-members
            this.dualGridMembershipEmployee.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridMembershipEmployee.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipEmployee.GridMembers.ShowSearchToolBar = true;
            this.dualGridMembershipEmployee.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipEmployee.GridNonMembers.ShowSearchToolBar = true;

        }

        // method to setup dual grid membership control for billing period options
        private void createBillingPeriodOptionsMembershipControl()
        {
            // Billing period options use the same pattern, but with a single Name column and no
            // Reporting column.
            this.dualGridMembershipBillingPeriodOptions.AddAllButtonVisible = false;
            this.dualGridMembershipBillingPeriodOptions.RemoveAllButtonVisible = false;

            // setup for assigned grid
            this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.AutoPopulateRelations = false;

            // clear out the columns for the members grid
            this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.Columns.Clear();
            // Only column of both billing period option grids, bound to Name and read-only.
            GridColumnDescriptor NameColumnForMembersBillingPeriodOptions = new GridColumnDescriptor();
            NameColumnForMembersBillingPeriodOptions.MappingName = "Name";
            NameColumnForMembersBillingPeriodOptions.Name = NameColumnForMembersBillingPeriodOptions.MappingName;
            NameColumnForMembersBillingPeriodOptions.HeaderText = Resources.Name;
            NameColumnForMembersBillingPeriodOptions.ReadOnly = true;
            NameColumnForMembersBillingPeriodOptions.Width = -1;

            // The members grid holds just this one column after the clear above.
            this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { NameColumnForMembersBillingPeriodOptions});

            // preventing grouping on these columns
            this.dualGridMembershipBillingPeriodOptions.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameColumnForMembersBillingPeriodOptions);

            // setup the columns to filter on
            this.dualGridMembershipBillingPeriodOptions.GridMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnForMembersBillingPeriodOptions);

            // the user cannot select the members
            this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowCheckBoxesForEachRecord = false;

            // setup for unassigned grid
            GridColumnDescriptor NameColumnNotMembersBillingPeriodOptions = NameColumnForMembersBillingPeriodOptions.Clone();

            // The non-members grid is configured like the members grid before its cloned column is
            // added.
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { NameColumnNotMembersBillingPeriodOptions });

            // preventing grouping on these columns
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameColumnNotMembersBillingPeriodOptions);

            // setup the columns to filter on
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnNotMembersBillingPeriodOptions);

            // the user cannot select the non-members
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            // Search tool strips are enabled on both billing period option grids, filtering on
            // Name alone.
            this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipBillingPeriodOptions.GridMembers.ShowSearchToolBar = true;
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipBillingPeriodOptions.GridNonMembers.ShowSearchToolBar = true;

        }
        #endregion
        #region Events

        /// <summary>
        /// Adds the failing control's name to a validation rule's description and passes the rule
        /// to the information bar.
        /// </summary>
        private void SubscriberPlanPropertiesPage_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // The prefix is added only when the description does not already start with the
            // sender's name, so repeated errors do not stack it: a sender named "txtName" with
            // "Required" becomes "txtName : Required", and on a second error StartsWith matches
            // and the text stays the same.
            if (e.Rule != null && !e.Rule.Description.StartsWith(e.Sender.Name))
            {
                e.Rule.Description = e.Sender.Name + " : " + e.Rule.Description;
            }

            // Called even when e.Rule is null, in which case null is passed on unchanged.
            UpdateInformationBar(e.Rule);
        }

        #endregion
    }
}
