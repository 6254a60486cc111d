/*
 * Wires up the event handlers for the subscriber plan page and links the custom fixed cost field
 * to the other cost inputs. hookEvents attaches paging, search, drag-and-drop, cell styling,
 * selection and sort-change handlers to each of the three dual membership grid controls that
 * exists. It then attaches a validation error handler to the inbound, internal and outbound
 * pattern roots of the data source, and finally calls the base implementation. The fixed cost
 * change handler acts as a switch: a nonzero fixed cost zeroes and locks the markup, percent
 * markup and ceiling inputs and the three call direction tabs, and zero unlocks them. Dispose
 * releases the component container before the base cleanup.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Framework.Common;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using PagingEventArgs = jaltaRen.CustomControls.PagingEventArgs;

namespace YourSiteExplorer.Pages
{
    public partial class SubscriberPlanPage : DataPageBase
    {

        /// <summary>
        /// Each block is guarded by a null check, so a missing grid control or data source only
        /// skips its own subscriptions and does not throw. Because += appends without checking for
        /// duplicates, running this method more than once would make every handler fire once per
        /// run.
        /// </summary>
        protected override void hookEvents()
        {
            // Subscriber membership grid: selection moves, paging, search, drag and drop and
            // sorting each get handlers named for this grid. Cell styling is the exception and
            // uses the handler shared by all grids.
            if (dualGridMembershipSubscriber != null)
            {
                dualGridMembershipSubscriber.AddingToSelectedList += dualGridMembershipSubscriber_AddingToSelectedList;
                dualGridMembershipSubscriber.RemovingFromSelectedList += dualGridMembershipSubscriber_RemovingFromSelectedList;

                // First, next and previous navigation on the members pager all go to one handler.
                // The non-members pager has its own handler, so each list pages on its own.
                dualGridMembershipSubscriber.MembersPagingControl.NavigateToFirstPage += SubscriberMembersPagingControl_Navigation;
                dualGridMembershipSubscriber.MembersPagingControl.NavigateToNextPage += SubscriberMembersPagingControl_Navigation;
                dualGridMembershipSubscriber.MembersPagingControl.NavigateToPrevPage += SubscriberMembersPagingControl_Navigation;
                dualGridMembershipSubscriber.NonMembersPagingControl.NavigateToFirstPage += SubscriberNonMembersPagingControl_Navigation;
                dualGridMembershipSubscriber.NonMembersPagingControl.NavigateToNextPage += SubscriberNonMembersPagingControl_Navigation;
                dualGridMembershipSubscriber.NonMembersPagingControl.NavigateToPrevPage += SubscriberNonMembersPagingControl_Navigation;

                // Search and search reset are hooked per side, so the members list and the
                // non-members list each filter through separate handlers.
                dualGridMembershipSubscriber.GridMembers.PerformSearch += SubscriberMembers_PerformSearch;
                dualGridMembershipSubscriber.GridMembers.SearchReset += SubscriberMembers_SearchReset;
                dualGridMembershipSubscriber.GridNonMembers.PerformSearch += SubscriberNonMembers_PerformSearch;
                dualGridMembershipSubscriber.GridNonMembers.SearchReset += SubscriberNonMembers_SearchReset;

                // The same QueryCellStyleInfo handler is attached to both grids of all three dual
                // grid controls, six grids in all, so a change to it affects every dual grid on
                // this page.
                dualGridMembershipSubscriber.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                dualGridMembershipSubscriber.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);

                //Subscriber dual members list drag and drop
                dualGridMembershipSubscriber.GridMembers.Grid.DragDrop += SubscriberGridMembers_DragDrop;
                // DragOver and DragDrop are hooked as a pair per grid; in Windows Forms a drop is
                // only delivered when the DragOver handler has set an effect other than None.
                dualGridMembershipSubscriber.GridMembers.Grid.DragOver += SubscriberGridMembers_DragOver;
                dualGridMembershipSubscriber.GridNonMembers.Grid.DragDrop += SubscriberGridNonMembers_DragDrop;
                dualGridMembershipSubscriber.GridNonMembers.Grid.DragOver += SubscriberGridNonMembers_DragOver;

                // Both grids of the pair share one Changed handler and one Changing handler, so a
                // sort on either grid reaches the same code just before and just after its sorted
                // column list changes.
                dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedSubscriber);
                dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedSubscriber);
                dualGridMembershipSubscriber.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingSubscriber);
                dualGridMembershipSubscriber.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingSubscriber);

            }

            // The employee grid gets the same set of subscriptions as the subscriber grid, with
            // its own handlers, in a different order; each event here still receives exactly one
            // handler from this block.
            if (dualGridMembershipEmployee != null)
            {
                dualGridMembershipEmployee.MembersPagingControl.NavigateToFirstPage += EmployeeMembersPagingControl_Navigation;
                dualGridMembershipEmployee.MembersPagingControl.NavigateToNextPage += EmployeeMembersPagingControl_Navigation;
                dualGridMembershipEmployee.MembersPagingControl.NavigateToPrevPage += EmployeeMembersPagingControl_Navigation;
                dualGridMembershipEmployee.NonMembersPagingControl.NavigateToFirstPage += EmployeeNonMembersPagingControl_Navigation;
                dualGridMembershipEmployee.NonMembersPagingControl.NavigateToNextPage += EmployeeNonMembersPagingControl_Navigation;
                dualGridMembershipEmployee.NonMembersPagingControl.NavigateToPrevPage += EmployeeNonMembersPagingControl_Navigation;

                //Employee dual members list drag and drop
                dualGridMembershipEmployee.GridMembers.Grid.DragDrop += EmployeeGridMembers_DragDrop;
                dualGridMembershipEmployee.GridMembers.Grid.DragOver += EmployeeGridMembers_DragOver;
                dualGridMembershipEmployee.GridNonMembers.Grid.DragDrop += EmployeeGridNonMembers_DragDrop;
                dualGridMembershipEmployee.GridNonMembers.Grid.DragOver += EmployeeGridNonMembers_DragOver;

                dualGridMembershipEmployee.GridMembers.PerformSearch += EmployeeMembers_PerformSearch;
                dualGridMembershipEmployee.GridMembers.SearchReset += EmployeeMembers_SearchReset;
                dualGridMembershipEmployee.GridNonMembers.PerformSearch += EmployeeNonMembers_PerformSearch;
                dualGridMembershipEmployee.GridNonMembers.SearchReset += EmployeeNonMembers_SearchReset;

                dualGridMembershipEmployee.AddingToSelectedList += dualGridMembershipEmployee_AddingToSelectedList;
                dualGridMembershipEmployee.RemovingFromSelectedList += dualGridMembershipEmployee_RemovingFromSelectedList;
                dualGridMembershipEmployee.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                dualGridMembershipEmployee.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);


                dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedEmployee);
                dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedEmployee);
                dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingEmployee);
                dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingEmployee);

            }

            // The billing period options grid also gets paging, selection, styling, sorting,
            // drag-and-drop and search handlers, but its search handlers carry no grid prefix in
            // their names.
            if (dualGridMembershipBillingPeriodOptions != null)
            {
                dualGridMembershipBillingPeriodOptions.MembersPagingControl.NavigateToFirstPage += BillingPeriodOptionsMembersPagingControl_Navigation;
                dualGridMembershipBillingPeriodOptions.MembersPagingControl.NavigateToNextPage += BillingPeriodOptionsMembersPagingControl_Navigation;
                dualGridMembershipBillingPeriodOptions.MembersPagingControl.NavigateToPrevPage += BillingPeriodOptionsMembersPagingControl_Navigation;
                dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.NavigateToFirstPage += BillingPeriodOptionsNonMembersPagingControl_Navigation;
                dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.NavigateToNextPage += BillingPeriodOptionsNonMembersPagingControl_Navigation;
                dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.NavigateToPrevPage += BillingPeriodOptionsNonMembersPagingControl_Navigation;

                dualGridMembershipBillingPeriodOptions.AddingToSelectedList += dualGridMembershipBillingPeriodOptions_AddingToSelectedList;
                dualGridMembershipBillingPeriodOptions.RemovingFromSelectedList += dualGridMembershipBillingPeriodOptions_RemovingFromSelectedList;
                // The non-members grid is hooked before the members grid here; the two are
                // separate events, so this order has no effect on which handler runs.
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Table.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);


                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedBillingPeriodOptions);
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangedBillingPeriodOptions);
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingBillingPeriodOptions);
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(SortedColumns_ChangingBillingPeriodOptions);

                //Members list drag and drop
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DragDrop += BillingPeriodOptionsGridMembers_DragDrop;
                dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DragOver += BillingPeriodOptionsGridMembers_DragOver;
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DragDrop += BillingPeriodOptionsGridNonMembers_DragDrop;
                dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DragOver += BillingPeriodOptionsGridNonMembers_DragOver;

                //Members list search
                dualGridMembershipBillingPeriodOptions.GridMembers.PerformSearch += GridMembers_PerformSearch;
                // Search and reset for this grid go to GridMembers_* and GridNonMembers_*, not to
                // prefixed handlers like the other two grids.
                dualGridMembershipBillingPeriodOptions.GridMembers.SearchReset += GridMembers_SearchReset;
                dualGridMembershipBillingPeriodOptions.GridNonMembers.PerformSearch += GridNonMembers_PerformSearch;
                dualGridMembershipBillingPeriodOptions.GridNonMembers.SearchReset += GridNonMembers_SearchReset;
            }

            // All three pattern roots report to one validation handler. The roots returned by the
            // Get...PatternRoot calls are used directly, with no null check of their own.
            if (DataSource != null)
            {
                DataSource.GetInboundPatternRoot().ValidationError += new EventHandler<ValidationErrorEventArgs>(SubscriberPlanPropertiesPage_ValidationError);
                DataSource.GetInternalPatternRoot().ValidationError += new EventHandler<ValidationErrorEventArgs>(SubscriberPlanPropertiesPage_ValidationError);
                DataSource.GetOutboundPatternRoot().ValidationError += new EventHandler<ValidationErrorEventArgs>(SubscriberPlanPropertiesPage_ValidationError);
            }

            // The base subscriptions are made only after all the page's own handlers are attached.
            base.hookEvents();
        }

        /// <summary>
        /// Makes a custom fixed cost and the markup settings mutually exclusive. For example,
        /// entering 5.00 sets the fixed markup, percent markup and ceiling to 0 and disables them
        /// along with the outbound, inbound and internal tabs. Setting the fixed cost back to 0
        /// enables them all again.
        /// </summary>
        private void numericUpDownCustomFixedCost_ValueChanged(object sender, EventArgs e)
        {
            // The test is against exact zero, so any nonzero amount, negative included, counts as
            // a fixed cost.
            if (numericUpDownCustomFixedCost.CurrencyTextBox.DecimalValue != 0)
            {
                numericUpDownCustomFixedMarkUpCost.Enabled = false;
                // Each locked field is cleared as well as disabled, so no markup, percent or
                // ceiling value is left next to a fixed cost.
                numericUpDownCustomFixedMarkUpCost.CurrencyTextBox.DecimalValue = 0;

                numericUpDownCustomPercentMarkup.Enabled = false;
                numericUpDownCustomPercentMarkup.PercentTextBox.DoubleValue = 0;

                numericUpDownCustomCeiling.Enabled = false;
                numericUpDownCustomCeiling.CurrencyTextBox.DecimalValue = 0;

                // The three call direction tabs are disabled too, so their contents cannot be
                // edited while a fixed cost is set.
                tabOutbound.Enabled = false;
                tabInbound.Enabled = false;
                tabInternal.Enabled = false;
            }
            else
            {
                // Enabling the fields again gives back only editability; the cleared values stay
                // cleared. For example, a 10 percent markup wiped by entering 5.00 still reads 0
                // after the fixed cost returns to 0.
                numericUpDownCustomFixedMarkUpCost.Enabled = true;
                numericUpDownCustomPercentMarkup.Enabled = true;
                numericUpDownCustomCeiling.Enabled = true;


                tabOutbound.Enabled = true;
                tabInbound.Enabled = true;
                tabInternal.Enabled = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose call and only when it was
            // created; the null check keeps a page without components from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base cleanup runs in every case, whether disposing is true or false and whether
            // or not components exists.
            base.Dispose(disposing);
        }
    }
}
