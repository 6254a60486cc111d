/*
 * Lets the user edit a subscriber plan: header fields, three membership dual-grids (subscribers,
 * employees, billing period options), and outbound, inbound and internal child pages. LoadState
 * registers the bound controls and loads the child pages, then queues thread-pool work that
 * prepares the grid data sources, collects any exceptions into a shared response object and
 * signals waitHandle. Activate blocks on that handle, then attaches the plan's assigned and
 * unassigned collections to the six grids and reports the collected errors. LoadState must run
 * before each Activate, because the auto-reset handle starts unsignaled and each wait consumes one
 * signal. The subscriber add and remove handlers move items between collections, fetch another
 * page when the visible side empties, and refresh the paging controls.
 */
using Csla;
using Newtonsoft.Json;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class SubscriberPlanPage : YourSiteExplorer.Pages.DataPageBase
    {
        public new SubscriberPlan DataSource
        {
            // Returns null when the base data source is empty or is not a SubscriberPlan, so
            // callers that dereference it assume a plan has been set.
            get { return base.DataSource as SubscriberPlan; }
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal; }
        }

        /// <summary>
        /// Reading gives the base flag; writing also pushes the flag down to each child page and to
        /// the pages nested inside them, so the whole page tree shares one closing state.
        /// </summary>
        public override bool IsClosing
        {
            get
            {
                return base.IsClosing;
            }
            set
            {
                // The base flag is set first, then each nested page, so the base state is already
                // updated while the children are being told.
                base.IsClosing = value;
                this.subscriberPlanOutboundSplitLayoutPage.IsClosing = value;
                this.subscriberPlanOutboundSplitLayoutPage.SubscriberPlanTreeView.IsClosing = value;
                this.subscriberPlanOutboundSplitLayoutPage.PropertyPage.IsClosing = value;
                this.subscriberPlanInboundSplitLayoutPage.IsClosing = value;
                this.subscriberPlanInboundSplitLayoutPage.CategoryPage.IsClosing = value;
                this.subscriberPlanInboundSplitLayoutPage.PropertyPage.IsClosing = value;
                this.InternalPropertyPage.IsClosing = value;
            }
        }

        private IEntityCollection m_subscriberMembersSearchResults;
        private IEntityCollection m_subscriberNonMembersSearchResults;
        private IEntityCollection m_employeeNonMembersSearchResults;
        private IEntityCollection m_employeeMembersSearchResults;
        private IEntityCollection m_billingPeriodOptionNonMembersSearchResults;
        private IEntityCollection m_billingPeriodOptionMembersSearchResults;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label labelCostCeiling;
        private System.Windows.Forms.Label labelFixedCostMarkup;
        private System.Windows.Forms.Label labelPercentMarkup;
        private System.Windows.Forms.Label labelMinDurationToCost;
        private System.Windows.Forms.TextBox txtName;
        private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv dateTimePickerAdvMinDurationToCost;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabGeneral;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSubcriber;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipSubscriber;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEmployee;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipEmployee;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabBillingOption;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipBillingPeriodOptions;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabOutbound;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInbound;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInternal;
        private DigitPatternPropertiesPage InternalPropertyPage;
        private SubscriberPlanInboundSplitLayoutPage subscriberPlanInboundSplitLayoutPage;
        private SubscriberPlanOutboundSplitLayoutPage subscriberPlanOutboundSplitLayoutPage;
        private System.Windows.Forms.Label lblFixedCost;
        private System.Windows.Forms.Label label1;
        private YourSiteExplorer.Controls.NumericUpDownCurrencyControl numericUpDownCustomCeiling;
        private YourSiteExplorer.Controls.NumericUpDownCurrencyControl numericUpDownCustomFixedCost;
        private YourSiteExplorer.Controls.NumericUpDownCurrencyControl numericUpDownCustomFixedMarkUpCost;
        private YourSiteExplorer.Controls.NumericUpDownPercentControl numericUpDownCustomPercentMarkup;
        private System.Windows.Forms.TableLayoutPanel mHeaderLayoutPanel;

        /// <summary>
        /// Starts unsignaled. The finally block of the LoadState worker sets it, and Activate's
        /// WaitOne consumes it. Because it resets automatically, one Set releases exactly one wait.
        /// </summary>
        private EventWaitHandle waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Passed to the worker as its state object. The worker appends exceptions to Errors;
        /// Activate reads them, shows them, then clears the list.
        /// </summary>
        private PopulateMembershipGridsResponse m_populateMembershipGridsResponse = new PopulateMembershipGridsResponse();

        public SubscriberPlanPage()
            : base()
        {
            InitializeComponent();
            // All three membership grids take their page size from the application options, the
            // same value the subscriber handlers pass when they fetch another page.
            dualGridMembershipBillingPeriodOptions.CurrentPageSize = App.Options.PageSize;
            dualGridMembershipEmployee.CurrentPageSize = App.Options.PageSize;
            dualGridMembershipSubscriber.CurrentPageSize = App.Options.PageSize;
            this.dateTimePickerAdvMinDurationToCost.KeyUp += new System.Windows.Forms.KeyEventHandler(dateTimePickerAdvMinDurationToCost_KeyUp);
        }

        /// <summary>
        /// Undoes what LoadState set up: resets the child pages, releases the internal page's
        /// container, and clears the duration picker.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            this.subscriberPlanOutboundSplitLayoutPage.DigitPatternPage.ResetState();
            this.subscriberPlanOutboundSplitLayoutPage.ResetState();
            this.subscriberPlanInboundSplitLayoutPage.SubscriberPlanInboundDNISPage.ResetState();
            this.subscriberPlanInboundSplitLayoutPage.ResetState();
            if (this.InternalPropertyPage.DataSourceContainer != null)
            {
                // The internal page gets its own BusinessObjectContainer in
                // LoadAdvancedSubscriberData, unlike the outbound and inbound pages, which share
                // this page's container. So only this one is disposed here, with this page passed
                // as the argument.
                this.InternalPropertyPage.DataSourceContainer.Dispose(this);
            }
            this.InternalPropertyPage.ResetState();
            // Setting the flag to true and then back to false runs the base class setter for both
            // values. Binding ends up unsuspended.
            BindingSuspended = true;
            BindingSuspended = false;
            // Builds today's date with every time part at zero. For example, at 14:35 on any day
            // the picker shows that same day at 00:00:00.000.
            this.dateTimePickerAdvMinDurationToCost.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        /// <summary>
        /// Repaints the picker after each key release so typed changes show at once.
        /// </summary>
        private void dateTimePickerAdvMinDurationToCost_KeyUp(object sender, KeyEventArgs e)
        {
            this.dateTimePickerAdvMinDurationToCost.Invalidate();
        }
        /// <summary>
        /// The order matters: bindings are registered while binding is suspended, the child pages
        /// are loaded, and only then is the background grid work queued. base.LoadState runs
        /// immediately afterwards and does not wait for that work.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(this.txtName, false, true, this.lblName));
            AddBoundControl(new BindingInfo(this.numericUpDownCustomCeiling));
            AddBoundControl(new BindingInfo(this.numericUpDownCustomFixedMarkUpCost));
            AddBoundControl(new BindingInfo(this.dateTimePickerAdvMinDurationToCost));
            AddBoundControl(new BindingInfo(this.numericUpDownCustomPercentMarkup));
            AddBoundControl(new BindingInfo(this.numericUpDownCustomFixedCost));
            // Each membership control is created before its BindingInfo is registered, and each
            // binding names the tab page that holds its grid.
            createSubscriberMembershipControl();
            AddBoundControl(new BindingInfo(this.dualGridMembershipSubscriber, false, true, false, this.tabSubcriber));
            createEmployeeMembershipControl();
            AddBoundControl(new BindingInfo(this.dualGridMembershipEmployee, false, true, false, this.tabEmployee));
            createBillingPeriodOptionsMembershipControl();
            AddBoundControl(new BindingInfo(this.dualGridMembershipBillingPeriodOptions, false, true, false, this.tabBillingOption));
            // This runs synchronously on the calling thread and uses DataSource without a null
            // check, unlike the worker below.
            LoadAdvancedSubscriberData();
            
            // Captured on the calling thread so the worker can post the progress show and hide
            // calls back to it through context.Post.
            var context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(
            (stateinfo) =>
            {
                var populateGridsResponse = stateinfo as PopulateMembershipGridsResponse;
                try
                {
                    context.Post(
                    (state) =>
                    {
                        // The loading indicator is shown only when the page was not loaded from a
                        // profile. Its text is the QueryingDatabase resource followed by "...".
                        if (!LoadedFromProfile)
                        {
                            App.ShowLoadingProgress(this, new ShowLoadingProgressEventArgs(string.Format("{0}...", Properties.Resources.QueryingDatabase), true));
                        }
                    }, null);
                    // With no plan, the worker skips grid preparation, but its finally block still
                    // runs and signals waitHandle.
                    if (DataSource != null)
                    {
                        initializeDualSubscriberListBoxDataSources();
                        initializeDualEmployeeListBoxDataSources();
                        initializeDualBillingPeriodOptionsListBoxDataSources();
                        // Adds the "Reporting" column of both employee grids to the columns used
                        // for filtering, so filtering covers members and non-members alike.
                        this.dualGridMembershipEmployee.GridMembers.GridColumnDescriptorsToFilterOn.Add(this.dualGridMembershipEmployee.GridMembers.Grid.TableDescriptor.Columns["Reporting"]);
                        this.dualGridMembershipEmployee.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(this.dualGridMembershipEmployee.GridNonMembers.Grid.TableDescriptor.Columns["Reporting"]);
                    }
                }
                catch (SocketException socketEx)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_LoadState. {0}", socketEx);
                    populateGridsResponse.Errors.Add((Exception)socketEx);
                }
                catch (DataPortalException dataPortalEx)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_LoadState. {0}", dataPortalEx);
                    populateGridsResponse.Errors.Add((Exception)dataPortalEx);
                }
                catch (Exception ex)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_LoadState. {0}", ex);
                    populateGridsResponse.Errors.Add(ex);
                }
                finally
                {
                    // The finally block always posts the hide call and sets the handle, so
                    // Activate is released even when preparation throws. The hide call is skipped
                    // for profile loads, just as the show call was.
                    context.Post(
                    (a) =>
                    {
                        if (!LoadedFromProfile)
                        {
                            App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
                        }
                    }, null);
                    waitHandle.Set();
                }
            }, m_populateMembershipGridsResponse);
            base.LoadState();
            // For read-only pages the three membership controls hide their editing parts after the
            // base state is loaded.
            if (App.SaveButtonEnabled == false)//used for read only pages
            {
                dualGridMembershipSubscriber.executeReadOnlyHiding();
                dualGridMembershipEmployee.executeReadOnlyHiding();
                dualGridMembershipBillingPeriodOptions.executeReadOnlyHiding();
            }
            
        }

        public override void Activate()
        {
            // Blocks the calling thread until the LoadState worker signals completion. Without an
            // earlier LoadState signal this wait does not return.
            waitHandle.WaitOne();

            // All six grids are suspended while their data sources change. EndUpdate(true) sits in
            // finally so painting resumes even if an assignment throws.
            try
            {
                this.dualGridMembershipSubscriber.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipEmployee.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipEmployee.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.BeginUpdate();
                // Each dual grid shows the plan's assigned collection on the members side and the
                // unassigned collection on the non-members side.
                this.dualGridMembershipSubscriber.GridMembers.Grid.DataSource = this.DataSource.AssignedSubscribers;
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = this.DataSource.UnassignedSubscribers;
                this.dualGridMembershipEmployee.GridMembers.Grid.DataSource = this.DataSource.AssignedEmployees;
                this.dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = this.DataSource.UnassignedEmployees;
                this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = this.DataSource.AssignedBillingPeriodOptions;
                this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = this.DataSource.UnassignedBillingPeriodOptions;
            }
            finally
            {
                this.dualGridMembershipSubscriber.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipEmployee.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipEmployee.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.EndUpdate(true);
            }
            // Button states are recalculated only after the grids hold their new data, so they
            // reflect what is now shown.
            this.dualGridMembershipEmployee.UpdateButtonStates();
            this.dualGridMembershipSubscriber.UpdateButtonStates();
            this.dualGridMembershipBillingPeriodOptions.UpdateButtonStates();
            // Hides the loading indicator whether or not the page came from a profile, unlike the
            // worker's conditional hide.
            App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
                // Each collected exception adds two lines: a category line, then its own Message.
                // EndpointNotFoundException, SocketException and DataPortalException map to the
                // communication error, and anything else to the unknown error. For example, one
                // SocketException plus one InvalidOperationException gives four lines in a single
                // message box.
                if (m_populateMembershipGridsResponse.HasErrors)
                {
                    StringBuilder sb = new StringBuilder();

                    foreach (Exception ex in m_populateMembershipGridsResponse.Errors)
                    {
                        if (ex is EndpointNotFoundException)
                        {
                            sb.AppendLine(Properties.Resources.ErrorCommunication);
                        }
                        else if (ex is SocketException)
                        {
                            sb.AppendLine(Properties.Resources.ErrorCommunication);
                        }
                        else if (ex is DataPortalException)
                        {
                            sb.AppendLine(Properties.Resources.ErrorCommunication);
                        }
                        else
                        {
                            sb.AppendLine(Properties.Resources.ErrorUnknown);
                        }
                        sb.AppendLine(ex.Message);
                    }
                    MessageBox.Show(sb.ToString(), Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cleared after display so a later Activate does not show the same errors
                    // again.
                    m_populateMembershipGridsResponse.Errors.Clear();
                }

            // The base activation runs first, then the child pages. For the outbound side only its
            // DigitPatternPage is activated, not the split page itself.
            base.Activate();
            this.subscriberPlanOutboundSplitLayoutPage.DigitPatternPage.Activate();
            this.subscriberPlanInboundSplitLayoutPage.Activate();
            this.InternalPropertyPage.Activate();
        }

        /// <summary>
        /// The outbound and inbound pages each receive this page's DataSourceContainer, flagged as
        /// a child container before their LoadState runs. The internal page instead gets a new
        /// container wrapping the plan's internal pattern root.
        /// </summary>
        private void LoadAdvancedSubscriberData()
        {
            AddBoundControl(new BindingInfo(this.subscriberPlanOutboundSplitLayoutPage, false, true, false, this.tabOutbound));
            subscriberPlanOutboundSplitLayoutPage.DataSourceContainer = DataSourceContainer;
            subscriberPlanOutboundSplitLayoutPage.DataSourceContainer.IsChildContainer = true;
            subscriberPlanOutboundSplitLayoutPage.LoadState();

            AddBoundControl(new BindingInfo(this.subscriberPlanInboundSplitLayoutPage, false, true, false, this.tabInbound));
            subscriberPlanInboundSplitLayoutPage.DataSourceContainer = DataSourceContainer;
            subscriberPlanInboundSplitLayoutPage.DataSourceContainer.IsChildContainer = true;
            subscriberPlanInboundSplitLayoutPage.LoadState();

            AddBoundControl(new BindingInfo(this.InternalPropertyPage, false, true, false, this.tabInternal));
            // Controls are initialized before the container is assigned and LoadState is called.
            this.InternalPropertyPage.InitializeControls();
            this.InternalPropertyPage.DataSourceContainer = new BusinessObjectContainer(DataSource.GetInternalPatternRoot());
            this.InternalPropertyPage.LoadState();
        }

        /// <summary>
        /// The base handler runs first. Then only the grid bound to the changed collection is
        /// repainted; any other property name leaves the grids untouched.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
            switch (e.ChangedPropertyName)
            {
                case "AssignedSubscribers":
                    dualGridMembershipSubscriber.GridMembers.Grid.InvalidateDisplay();
                    dualGridMembershipSubscriber.GridMembers.Grid.Refresh();
                    break;
                case "UnassignedSubscribers":
                    dualGridMembershipSubscriber.GridNonMembers.Grid.InvalidateDisplay();
                    dualGridMembershipSubscriber.GridNonMembers.Grid.Refresh();
                    break;
                case "AssignedEmployees":
                    dualGridMembershipEmployee.GridMembers.Grid.InvalidateDisplay();
                    dualGridMembershipEmployee.GridMembers.Grid.Refresh();
                    break;
                case "UnassignedEmployees":
                    dualGridMembershipEmployee.GridNonMembers.Grid.InvalidateDisplay();
                    dualGridMembershipEmployee.GridNonMembers.Grid.Refresh();
                    break;
                case "AssignedBillingPeriodOptions":
                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.InvalidateDisplay();
                    dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Refresh();
                    break;
                case "UnassignedBillingPeriodOptions":
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.InvalidateDisplay();
                    dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Refresh();
                    break;
                default:
                    break;
            }
        }


        #region Paging
        /// <summary>
        /// Per-grid page counters, each starting at 1.
        /// </summary>
        private int m_currentPageMemberForEmployee = 1;
        private int m_currentPageNonMemberForEmployee = 1;
        private int m_currentPageMemberForSubscriber = 1;
        private int m_currentPageNonMemberForSubscriber = 1;
        private int m_currentPageMemberForBillingPeriodOptions = 1;
        private int m_currentPageNonMemberForBillingPeriodOptions = 1;

        /// <summary>
        /// Hidden from the property browser and left out of designer serialization, so these values
        /// are set only at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersEmployee { get; set; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersEmployee { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersSubscriber { get; set; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersSubscriber { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersBillingPeriodOptions { get; set; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersBillingPeriodOptions { get; set; }


        #endregion




        #region SubscriberEvents
        /// <summary>
        /// Assigns the items the user moved to the members side. If that empties the visible page
        /// of unassigned subscribers and more pages exist, it loads the next page. It then rebuilds
        /// both paging controls and validates the plan.
        /// </summary>
        private void dualGridMembershipSubscriber_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipSubscriber.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.BeginUpdate();
                List<Subscriber> assignSubscribers = new List<Subscriber>();
                foreach (var item in e.Items)
                {
                    // The "as" cast turns any item that is not a Subscriber into null, and that
                    // null is still added to the list passed to AssignSubscribers.
                    Subscriber assignedSubscriber = item as Subscriber;
                    assignSubscribers.Add(assignedSubscriber);
                }
                this.DataSource.AssignSubscribers(assignSubscribers.ToArray());
                // Only an empty visible page triggers a reload. For example, with a page of 25
                // unassigned subscribers, assigning all 25 leaves a count of 0 and resets the
                // selected-record count.
                if (this.DataSource.UnassignedSubscribers.Count == 0)
                {
                    dualGridMembershipSubscriber.NonMembersPagingControl.SelectedRecordsCount = 0;
                    
                    if (this.DataSource.UnassignedSubscribers.HasMorePages == true)
                    {
                        // The grid is detached before the collection's order and filter are
                        // cleared. It is then bound to the page fetched with the paging control's
                        // current index plus one and the configured page size; an index of 0, for
                        // instance, requests page 1.
                        dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource = null;
                        this.DataSource.UnassignedSubscribers.ClearOrderBy().ClearWhere();
                        dualGridMembershipSubscriber.GridNonMembers.Grid.DataSource =
                         this.DataSource.LoadUnassignedSubscribers(dualGridMembershipSubscriber.NonMembersPagingControl.CurrentPageIndex + 1,
                         App.Options.PageSize);
                    }
                }

                // Both paging controls keep their current index and are given the page's row
                // count, the total count from the plan, and whether more pages exist.
                this.dualGridMembershipSubscriber.MembersPagingControl.Initialize(
                dualGridMembershipSubscriber.MembersPagingControl.CurrentPageIndex, this.DataSource.AssignedSubscribers.Count,
                 this.DataSource.TotalNumberOfAssignedSubscribers(),
                 this.DataSource.AssignedSubscribers.HasMorePages);

                this.dualGridMembershipSubscriber.NonMembersPagingControl.Initialize(
                 dualGridMembershipSubscriber.NonMembersPagingControl.CurrentPageIndex, this.DataSource.UnassignedSubscribers.Count,
                 this.DataSource.TotalNumberOfUnassignedSubscribers(),
                 this.DataSource.UnassignedSubscribers.HasMorePages);

                // Re-runs the plan's validation after membership changes.
                this.DataSource.Validate();

            }
            catch (Exception ex)
            {
                //precautionary
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_AddingToSelectedList. {0}", ex);
                // Errors are logged and shown rather than rethrown. The return still passes
                // through finally, so both grids are always ended, reinitialized and refreshed.
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + ex.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Both grids have EndUpdate, Reinitialize and Refresh called on them, in that
                // order, so they redraw from their possibly replaced data sources.
                this.dualGridMembershipSubscriber.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipSubscriber.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipSubscriber.GridMembers.Grid.Refresh();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.Reinitialize();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// The reverse of the adding handler: it unassigns the selected subscribers and, if the
        /// visible page of assigned subscribers becomes empty while more pages exist, loads the
        /// next page of assigned subscribers.
        /// </summary>
        private void dualGridMembershipSubscriber_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipSubscriber.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.BeginUpdate();
                List<Subscriber> unAssignSubscribers = new List<Subscriber>();
                foreach (var item in e.Items)
                {
                    // As in the adding handler, any item that is not a Subscriber becomes null in
                    // the list.
                    Subscriber unAssignedSubscriber = item as Subscriber;
                    unAssignSubscribers.Add(unAssignedSubscriber);
                }
                this.DataSource.UnassignSubscribers(unAssignSubscribers.ToArray());
                if (this.DataSource.AssignedSubscribers.Count == 0)
                {
                    dualGridMembershipSubscriber.MembersPagingControl.SelectedRecordsCount = 0;
                    
                    if (this.DataSource.AssignedSubscribers.HasMorePages == true)
                    {
                        // The members grid is detached while the assigned collection's order and
                        // filter are cleared, then bound to the page at the current index plus
                        // one.
                        dualGridMembershipSubscriber.GridMembers.Grid.DataSource = null;
                        this.DataSource.AssignedSubscribers.ClearOrderBy().ClearWhere();
                        dualGridMembershipSubscriber.GridMembers.Grid.DataSource =
                         this.DataSource.LoadAssignedSubscribers(dualGridMembershipSubscriber.MembersPagingControl.CurrentPageIndex + 1,
                         App.Options.PageSize);
                    }
                }

                // Rebuilds both paging controls, because a removal changes the counts on both
                // sides.
                this.dualGridMembershipSubscriber.MembersPagingControl.Initialize(
                dualGridMembershipSubscriber.MembersPagingControl.CurrentPageIndex, this.DataSource.AssignedSubscribers.Count,
                 this.DataSource.TotalNumberOfAssignedSubscribers(),
                 this.DataSource.AssignedSubscribers.HasMorePages);

                this.dualGridMembershipSubscriber.NonMembersPagingControl.Initialize(
                 dualGridMembershipSubscriber.NonMembersPagingControl.CurrentPageIndex, this.DataSource.UnassignedSubscribers.Count,
                 this.DataSource.TotalNumberOfUnassignedSubscribers(),
                 this.DataSource.UnassignedSubscribers.HasMorePages);

                this.DataSource.Validate();

            }
            catch(Exception ex)
            {
                //precautionary
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_RemovingFromSelectedList. {0}", ex);
                // The error is shown to the user and the handler returns; finally still restores
                // both grids.
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + ex.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                this.dualGridMembershipSubscriber.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipSubscriber.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipSubscriber.GridMembers.Grid.Refresh();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.Reinitialize();
                this.dualGridMembershipSubscriber.GridNonMembers.Grid.Refresh();

            }
        }
        #endregion
    }
}
