/*
 * Edits one Subscriber. The page binds its name, reporting and plan fields, and holds two
 * dual-grid membership editors that move extensions and account codes between an assigned list and
 * an unassigned list. LoadState sets up the grid columns and then loads the first pages of all
 * four lists on a thread-pool thread. That thread records any failures in a shared response object
 * and signals a wait handle. Activate waits on the handle, binds the loaded collections to the
 * grids, shows the recorded errors and only then calls the base Activate. Drag-drop, the
 * add/remove buttons, paging, search and column sorting each reload a page from the Subscriber's
 * collections and reset the matching paging control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.ServiceModel;
using System.Net.Sockets;
using System.Windows.Forms;
using Syncfusion.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Csla.Core;
using Csla;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Controls;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// A DataPageBase whose grids are filled in two phases: a background load started by LoadState,
    /// then binding on the UI thread in Activate. Activate therefore depends on LoadState having
    /// run first, because it waits for the signal that the background load gives.
    /// </summary>
    public class SubscriberPage : DataPageBase
    {
        #region Member Variables
        /// <summary>
        /// Auto-reset handle shared by LoadState's worker and Activate. The worker sets it in its
        /// finally block and Activate blocks on WaitOne. Because it resets itself, each Set
        /// releases exactly one WaitOne, so one completed load lets one Activate proceed.
        /// </summary>
        private readonly EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Filtered collections built by the last search on each of the four grids. PerformSearch
        /// handlers assign them and bind them to the grid. SearchReset handlers and unhookEvents
        /// set them back to null.
        /// </summary>
        private IEntityCollection m_accountCodeMembersSearchResults;
        private IEntityCollection m_accountCodeNonMembersSearchResults;
        private IEntityCollection m_extensionNonMembersSearchResults;
        private IEntityCollection m_extensionMembersSearchResults;
        /// <summary>
        /// Shared between the worker thread, which adds exceptions to Errors, and Activate, which
        /// reads Errors and clears them. The wait handle keeps those two accesses apart: Activate
        /// touches the list only after the worker has signalled.
        /// </summary>
        private readonly PopulateMembershipGridsResponse m_populateMembershipGridsResponse = new PopulateMembershipGridsResponse();

        /// <summary>
        /// One-based page index last navigated to in each of the four grids. Only the paging
        /// navigation handlers update these. The initialize methods read them to choose which page
        /// to load, both at first load and when a sort change reloads the lists.
        /// </summary>
        private int m_currentPageMemberForExtension = 1;
        private int m_currentPageNonMemberForExtension = 1;
        private int m_currentPageMemberForAccountCode = 1;
        private int m_currentPageNonMemberForAccountCode = 1;

        /// <summary>
        /// Controls created by InitializeComponent. The components container is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtReporting;
        private System.Windows.Forms.Label lblReporting;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabGeneral;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabExtension;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAccountCode;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipExtension;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipAccountCode;
        private System.Windows.Forms.Label lblSubPlan;
        private YourSiteExplorer.Controls.EntityCollectionControl ucSubscriberPlan;
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because the page-size assignments below write into
        /// the controls it creates.
        /// </summary>
        public SubscriberPage()
        {
            InitializeComponent();

            // The page size from the application options replaces the value of 50 that the
            // designer code sets, because this runs after InitializeComponent.
            dualGridMembershipExtension.CurrentPageSize = App.Options.PageSize;
            dualGridMembershipAccountCode.CurrentPageSize = App.Options.PageSize;
        }
        #endregion

        #region Properties
        /// <summary>
        ///  Gets the data source attached to the control
        /// </summary>
        public Subscriber DataSource
        {
            // The 'as' cast yields null when the base data source is not a Subscriber. The methods
            // of this page dereference DataSource directly, so they require a Subscriber to be set
            // before they run.
            get
            {
                return base.DataSource as Subscriber;
            }
        }

        /// <summary>
        /// Sort order for the assigned-extensions grid. SortedColumns_ChangedExtension rebuilds it
        /// from that grid's sort columns, and initializeDualExtensionListBoxDataSources passes it
        /// to OrderBy before loading. It stays unset until a sort change occurs. Browsable(false)
        /// and Hidden keep it out of the designer and its serialized code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersExtension
        {
            get;
            set;
        }

        /// <summary>
        /// Sort order for the unassigned-extensions grid. It is set and read in the same way as the
        /// members property above.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersExtension
        {
            get;
            set;
        }

        /// <summary>
        /// Sort order for the assigned-account-codes grid. SortedColumns_ChangedAccountCode sets it
        /// and initializeDualAccountCodeListBoxDataSources reads it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersAccountCode
        {
            get;
            set;
        }

        /// <summary>
        /// Sort order for the unassigned-account-codes grid. It is set and read in the same way as
        /// the account-code members property above.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersAccountCode
        {
            get;
            set;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Overridden from the base class to add bindings for all the property fields
        /// </summary>
        public override void LoadState()
        {
            // Binding stays suspended while the bound controls are registered below.
            BindingSuspended = true;

            // define the object bindings
            AddBoundControl(new BindingInfo(this.txtName));
            AddBoundControl(new BindingInfo(this.txtReporting, false, true, this.lblReporting));
            // The plan control holds a Guid. This function turns the Guid into display text by
            // looking up the name in the cached SubscriberPlanCollection lookup list, so the
            // control never has to load the plan itself.
            this.ucSubscriberPlan.DisplayMemberFunc =
                delegate(Guid id)
                {
                    var list = LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>().FindNameByID(id);
                    return list;
                };
            // This binding is keyed by the SubscriberPlanRefId property name, while the two text
            // boxes carry their property names in their Tag values set by the designer.
            AddBoundControl(new BindingInfo(this.ucSubscriberPlan, Subscriber.Properties.SubscriberPlanRefId.Name));

            // Columns, search toolbars and filter columns must exist before the control is
            // registered for binding and before the background load fills the collections the
            // grids will show.
            createAccountCodeMembershipControl();
            AddBoundControl(new BindingInfo(this.dualGridMembershipAccountCode,
                                                                     false,
                                                                     true,
                                                                     false, this.tabAccountCode));
            createExtensionMembershipControl();
            AddBoundControl(new BindingInfo(this.dualGridMembershipExtension,
                                                                     false,
                                                                     true,
                                                                     false, this.tabExtension));


            // The context is captured here on the calling UI thread. Reading
            // SynchronizationContext.Current on the pool thread would not give the UI context, and
            // the Post calls below need it to run progress UI on the UI thread.
            SynchronizationContext sc = SynchronizationContext.Current;
            // The work item gets m_populateMembershipGridsResponse as its state argument and casts
            // it back to collect errors. The database loads run here, off the UI thread, while
            // LoadState carries on.
            ThreadPool.QueueUserWorkItem(stateinfo =>
                {
                    PopulateMembershipGridsResponse response = stateinfo as PopulateMembershipGridsResponse;
                    try
                    {
                        // Post is asynchronous, so the loads below start without waiting for the
                        // progress indicator to appear. No indicator is shown when the page was
                        // loaded from a profile.
                        sc.Post(state => 
                        {
                            if(!LoadedFromProfile)
                                App.ShowLoadingProgress(this, new ShowLoadingProgressEventArgs(string.Format("{0}...",
                                      Resources.QueryingDatabase), true));
                        }, null);

                        // The two loads run one after the other in one try block. If the extension
                        // load throws, the account-code load is skipped, and the account-code
                        // grids get whatever their collections hold when Activate binds them.
                        initializeDualExtensionListBoxDataSources();
                        initializeDualAccountCodeListBoxDataSources();
                    }
                    catch (SocketException exception)
                    {
                        // Each exception type is logged and added to the shared response instead
                        // of being rethrown. Activate turns the collected errors into a message
                        // box on the UI thread. SocketException and DataPortalException get their
                        // own catch blocks but are handled the same way as any other exception.
                        Logger.Log(Level.Error, "LoadState. {0}", exception);
                        response.Errors.Add(exception);
                    }
                    catch (DataPortalException exception)
                    {
                        Logger.Log(Level.Error, "LoadState. {0}", exception);
                        response.Errors.Add(exception);
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "LoadState. {0}", exception);
                        response.Errors.Add(exception);
                    }
                    finally
                    {
                        // The progress indicator is hidden and the handle is set inside finally,
                        // so Activate is released whether the loads succeeded or failed. The
                        // indicator stays visible when the page was loaded from a profile only in
                        // the sense that none was shown to begin with.
                        sc.Post(a =>
                        {
                            if(!LoadedFromProfile)
                                App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
                        }, null);
                        this.waitHandle.Set();
                    }
                }, m_populateMembershipGridsResponse);

            // The base LoadState runs on the UI thread while the worker may still be loading. The
            // grids are not given their collections here; that waits for Activate.
            base.LoadState();

            // Without save permission, both membership controls switch to their read-only
            // presentation. The drag handlers below check the same flag to refuse edits.
            if (!App.SaveButtonEnabled)
            {
                this.dualGridMembershipExtension.executeReadOnlyHiding();
                this.dualGridMembershipAccountCode.executeReadOnlyHiding();
            }
        }

        /// <summary>
        /// Puts the cursor in the name box, the first editable field on the page.
        /// </summary>
        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        /// <summary>
        /// Overridden from the base class to Activate and attach to setting changed events
        /// </summary>
        public override void Activate()
        {
            // Blocks the UI thread until the LoadState worker signals. After this, the
            // Subscriber's four collections hold their first pages and the response holds any
            // errors.
            waitHandle.WaitOne();
            try
            {
                // All four grids are put into update mode before their data sources are swapped.
                // The finally block ends updating with EndUpdate(true) even if one of the
                // assignments throws.
                this.dualGridMembershipAccountCode.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridNonMembers.Grid.BeginUpdate();
                // The Subscriber's own collections are bound, not copies. Later reloads into these
                // collections therefore change what these grids show.
                this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = DataSource.AssignedAccountCodes;
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = DataSource.UnassignedAccountCodes;

                this.dualGridMembershipExtension.GridMembers.Grid.DataSource = DataSource.AssignedExtensions;
                this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = DataSource.UnassignedExtensions;
            }
            finally
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipExtension.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipExtension.GridNonMembers.Grid.EndUpdate(true);
            }

            // update button states due do potential users assigned / unassigned
            this.dualGridMembershipExtension.UpdateButtonStates();
            this.dualGridMembershipAccountCode.UpdateButtonStates();

            // The progress indicator is hidden directly on the UI thread, whatever the value of
            // LoadedFromProfile.
            App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());

            // Each collected error adds a category line and then its message.
            // EndpointNotFoundException, SocketException and DataPortalException all map to
            // ErrorCommunication, and everything else maps to ErrorUnknown. For example, one
            // SocketException and one InvalidOperationException give four lines in one box:
            // ErrorCommunication, its message, ErrorUnknown, its message.
            if (m_populateMembershipGridsResponse.HasErrors)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (Exception e in m_populateMembershipGridsResponse.Errors)
                {
                    if (e is EndpointNotFoundException)
                    {
                        stringBuilder.AppendLine(Resources.ErrorCommunication);
                    }
                    else if (e is SocketException)
                    {
                        stringBuilder.AppendLine(Resources.ErrorCommunication);
                    }
                    else if (e is DataPortalException)
                    {
                        stringBuilder.AppendLine(Resources.ErrorCommunication);
                    }
                    else
                    {
                        stringBuilder.AppendLine(Resources.ErrorUnknown);
                    }
                    stringBuilder.AppendLine(e.Message);
                }
                MessageBox.Show(stringBuilder.ToString(), Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The errors are cleared after they are shown, so a later Activate does not report
                // them again.
                m_populateMembershipGridsResponse.Errors.Clear();
            }

            // we need to call this last, otherwise, the subscriber will get flagged as
            // dirty when some of the drop down lists are populated
            base.Activate();
        }

        /// <summary>
        /// The base handler runs first. The changed property name is then compared with the literal
        /// names of the four membership collections, and only the matching grid is invalidated and
        /// repainted. Any other property name is handled by the base class alone.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if (e.ChangedPropertyName == "AssignedExtensions")
            {
                this.dualGridMembershipExtension.GridMembers.Grid.InvalidateDisplay();
                this.dualGridMembershipExtension.GridMembers.Grid.Refresh();
            }
            else if (e.ChangedPropertyName == "UnassignedExtensions")
            {
                this.dualGridMembershipExtension.GridNonMembers.Grid.InvalidateDisplay();
                this.dualGridMembershipExtension.GridNonMembers.Grid.Refresh();
            }
            else if (e.ChangedPropertyName == "AssignedAccountCodes")
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.InvalidateDisplay();
                this.dualGridMembershipAccountCode.GridMembers.Grid.Refresh();
            }
            else if (e.ChangedPropertyName == "UnassignedAccountCodes")
            {
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.InvalidateDisplay();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Refresh();
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// A drop onto the members grid runs the same handler as the Add button, with the
        /// non-members grid as the source and the members grid as the destination. Dragging and the
        /// button therefore share one assign path.
        /// </summary>
        protected virtual void AccountCodeGridMembers_DragDrop(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            // GetData returns null when the dragged data is not in List<object> format, and then
            // nothing happens. An empty list also returns before any assignment is attempted.
            object o = e.Data.GetData(typeof(List<object>));
            if (o != null && o is List<object>)
            {
                List<object> droppedItems = o as List<object>;
                if (droppedItems.Count == 0)
                    return;

                dualGridMembershipAccountCode_AddingToSelectedList(this, new GridItemsChangedEventArgs(droppedItems, this.dualGridMembershipAccountCode.GridNonMembers.Grid, this.dualGridMembershipAccountCode.GridMembers.Grid));
            }
        }

        /// <summary>
        /// The drag source is read from the drag data as a grid control. A drop back onto the grid
        /// it came from gets DragDropEffects.None unless the membership control allows it. A drag
        /// from any other source gets Move when the allowed effects include Move. When the source
        /// equals the target and that is allowed, Effect is left as it was.
        /// </summary>
        protected virtual void AccountCodeGridMembers_DragOver(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            AccessibleGridGroupingControl source = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;
            if (source == sender)
            {
                if (!this.dualGridMembershipAccountCode.AllowDragDropSourceToEqualDestination)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if ((e.AllowedEffect != DragDropEffects.None) &&
                ((e.AllowedEffect & DragDropEffects.Move) != 0))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// A drop onto the non-members grid runs the remove handler, with the members grid as the
        /// source and the non-members grid as the destination.
        /// </summary>
        protected virtual void AccountCodeGridNonMembers_DragDrop(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            // Data that is not a List<object>, or an empty list, ends the drop without changing
            // membership.
            object o = e.Data.GetData(typeof(List<object>));
            if (o != null && o is List<object>)
            {
                List<object> droppedItems = o as List<object>;
                if (droppedItems.Count == 0)
                    return;

                dualGridMembershipAccountCode_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(droppedItems, this.dualGridMembershipAccountCode.GridMembers.Grid, this.dualGridMembershipAccountCode.GridNonMembers.Grid));
            }
        }

        /// <summary>
        /// Same effect rules as the members grid: a drop onto the grid the items came from is
        /// refused unless the control allows it, and Move is offered for a drop from elsewhere.
        /// </summary>
        protected virtual void AccountCodeGridNonMembers_DragOver(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            AccessibleGridGroupingControl source = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;
            if (source == sender)
            {
                if (!this.dualGridMembershipAccountCode.AllowDragDropSourceToEqualDestination)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if ((e.AllowedEffect != DragDropEffects.None) &&
                ((e.AllowedEffect & DragDropEffects.Move) != 0))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Extension counterpart of the account-code member drop: the dropped items are assigned to
        /// the Subscriber through dualGridMembershipExtension_AddingToSelectedList.
        /// </summary>
        protected virtual void ExtensionGridMembers_DragDrop(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            // Anything other than a non-empty List<object> leaves membership unchanged.
            object o = e.Data.GetData(typeof(List<object>));
            if (o != null && o is List<object>)
            {
                List<object> droppedItems = o as List<object>;
                if (droppedItems.Count == 0)
                    return;

                dualGridMembershipExtension_AddingToSelectedList(this, new GridItemsChangedEventArgs(droppedItems, this.dualGridMembershipExtension.GridNonMembers.Grid, this.dualGridMembershipExtension.GridMembers.Grid));
            }
        }

        /// <summary>
        /// Extension members grid. It uses the extension control's
        /// AllowDragDropSourceToEqualDestination to decide whether a drop onto the same grid is
        /// refused.
        /// </summary>
        protected virtual void ExtensionGridMembers_DragOver(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            AccessibleGridGroupingControl source = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;
            if (source == sender)
            {
                if (!this.dualGridMembershipExtension.AllowDragDropSourceToEqualDestination)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if ((e.AllowedEffect != DragDropEffects.None) &&
                ((e.AllowedEffect & DragDropEffects.Move) != 0))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// A drop onto the extension non-members grid unassigns the dropped items through the
        /// extension remove handler.
        /// </summary>
        protected virtual void ExtensionGridNonMembers_DragDrop(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            object o = e.Data.GetData(typeof(List<object>));
            if (o != null && o is List<object>)
            {
                List<object> droppedItems = o as List<object>;
                if (droppedItems.Count == 0)
                    return;

                dualGridMembershipExtension_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(droppedItems, this.dualGridMembershipExtension.GridMembers.Grid, this.dualGridMembershipExtension.GridNonMembers.Grid));
            }
        }

        /// <summary>
        /// Extension non-members grid. It applies the same same-grid and Move rules as the other
        /// three DragOver handlers.
        /// </summary>
        protected virtual void ExtensionGridNonMembers_DragOver(object sender, DragEventArgs e)
        {
            // Has the user logged in and does the user have the edit permissions necessary to
            // make user account changes?  If not, please do not allow editing to occur in 
            // this form.
            if (!App.SaveButtonEnabled) return;

            AccessibleGridGroupingControl source = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;
            if (source == sender)
            {
                if (!this.dualGridMembershipExtension.AllowDragDropSourceToEqualDestination)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if ((e.AllowedEffect != DragDropEffects.None) &&
                ((e.AllowedEffect & DragDropEffects.Move) != 0))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Forgets all four search results, then detaches every handler that hookEvents attaches.
        /// Removing with new delegate instances works because delegates are equal when their target
        /// and method match. The base unhookEvents runs last, after this page's handlers are gone.
        /// </summary>
        protected override void unhookEvents()
        {
            m_extensionMembersSearchResults = null;
            m_extensionNonMembersSearchResults = null;
            m_accountCodeMembersSearchResults = null;
            m_accountCodeNonMembersSearchResults = null;

            // The null check lets this run when the account-code control does not exist.
            if (this.dualGridMembershipAccountCode != null)
            {
                this.dualGridMembershipAccountCode.AddingToSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipAccountCode_AddingToSelectedList);
                this.dualGridMembershipAccountCode.RemovingFromSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipAccountCode_RemovingFromSelectedList);
                this.dualGridMembershipAccountCode.MembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(AccountCodeMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.MembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(AccountCodeMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.MembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(AccountCodeMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.NonMembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(AccountCodeNonMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.NonMembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(AccountCodeNonMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.NonMembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(AccountCodeNonMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.GridMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(AccountCodeMembers_PerformSearch);
                this.dualGridMembershipAccountCode.GridMembers.SearchReset -= new EventHandler<System.EventArgs>(AccountCodeMembers_SearchReset);
                this.dualGridMembershipAccountCode.GridNonMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(AccountCodeNonMembers_PerformSearch);
                this.dualGridMembershipAccountCode.GridNonMembers.SearchReset -= new EventHandler<System.EventArgs>(AccountCodeNonMembers_SearchReset);
                this.dualGridMembershipAccountCode.GridMembers.Grid.Table.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Table.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipAccountCode.GridMembers.Grid.DragDrop -= new DragEventHandler(AccountCodeGridMembers_DragDrop);
                this.dualGridMembershipAccountCode.GridMembers.Grid.DragOver -= new DragEventHandler(AccountCodeGridMembers_DragOver);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DragDrop -= new DragEventHandler(AccountCodeGridNonMembers_DragDrop);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DragOver -= new DragEventHandler(AccountCodeGridNonMembers_DragOver);
                this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.Changed -= new ListPropertyChangedEventHandler(SortedColumns_ChangedAccountCode);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed -= new ListPropertyChangedEventHandler(SortedColumns_ChangedAccountCode);
                this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
            }

            // The extension block detaches the same set of events as the account-code block, using
            // the extension handlers.
            if (this.dualGridMembershipExtension != null)
            {
                this.dualGridMembershipExtension.AddingToSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipExtension_AddingToSelectedList);
                this.dualGridMembershipExtension.RemovingFromSelectedList -= new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipExtension_RemovingFromSelectedList);
                this.dualGridMembershipExtension.MembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(ExtensionMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.MembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(ExtensionMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.MembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(ExtensionMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.NonMembersPagingControl.NavigateToFirstPage -= new EventHandler<PagingEventArgs>(ExtensionNonMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.NonMembersPagingControl.NavigateToNextPage -= new EventHandler<PagingEventArgs>(ExtensionNonMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.NonMembersPagingControl.NavigateToPrevPage -= new EventHandler<PagingEventArgs>(ExtensionNonMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.GridMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(ExtensionMembers_PerformSearch);
                this.dualGridMembershipExtension.GridMembers.SearchReset -= new EventHandler<System.EventArgs>(ExtensionMembers_SearchReset);
                this.dualGridMembershipExtension.GridNonMembers.PerformSearch -= new EventHandler<PerformSearchEventArgs>(ExtensionNonMembers_PerformSearch);
                this.dualGridMembershipExtension.GridNonMembers.SearchReset -= new EventHandler<System.EventArgs>(ExtensionNonMembers_SearchReset);
                this.dualGridMembershipExtension.GridMembers.Grid.Table.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipExtension.GridNonMembers.Grid.Table.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipExtension.GridMembers.Grid.DragDrop -= new DragEventHandler(ExtensionGridMembers_DragDrop);
                this.dualGridMembershipExtension.GridMembers.Grid.DragOver -= new DragEventHandler(ExtensionGridMembers_DragOver);
                this.dualGridMembershipExtension.GridNonMembers.Grid.DragDrop -= new DragEventHandler(ExtensionGridNonMembers_DragDrop);
                this.dualGridMembershipExtension.GridNonMembers.Grid.DragOver -= new DragEventHandler(ExtensionGridNonMembers_DragOver);
                this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.Changed -= new ListPropertyChangedEventHandler(SortedColumns_ChangedExtension);
                this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed -= new ListPropertyChangedEventHandler(SortedColumns_ChangedExtension);
                this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
                this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
            }

            base.unhookEvents();
        }

        /// <summary>
        /// Attaches the paging, search, drag, cell-style and sort handlers for both controls, then
        /// calls the base hookEvents. Any handler added here needs a matching removal in
        /// unhookEvents.
        /// </summary>
        protected override void hookEvents()
        {
            if (this.dualGridMembershipAccountCode != null)
            {
                this.dualGridMembershipAccountCode.AddingToSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipAccountCode_AddingToSelectedList);
                this.dualGridMembershipAccountCode.RemovingFromSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipAccountCode_RemovingFromSelectedList);
                this.dualGridMembershipAccountCode.MembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(AccountCodeMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.MembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(AccountCodeMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.MembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(AccountCodeMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.NonMembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(AccountCodeNonMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.NonMembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(AccountCodeNonMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.NonMembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(AccountCodeNonMembersPagingControl_Navigation);
                this.dualGridMembershipAccountCode.GridMembers.PerformSearch += new EventHandler<PerformSearchEventArgs>(AccountCodeMembers_PerformSearch);
                this.dualGridMembershipAccountCode.GridMembers.SearchReset += new EventHandler<System.EventArgs>(AccountCodeMembers_SearchReset);
                this.dualGridMembershipAccountCode.GridNonMembers.PerformSearch += new EventHandler<PerformSearchEventArgs>(AccountCodeNonMembers_PerformSearch);
                this.dualGridMembershipAccountCode.GridNonMembers.SearchReset += new EventHandler<System.EventArgs>(AccountCodeNonMembers_SearchReset);
                // Both account-code grids share one static cell-style handler, which bolds changed
                // rows.
                this.dualGridMembershipAccountCode.GridMembers.Grid.Table.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Table.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipAccountCode.GridMembers.Grid.DragDrop += new DragEventHandler(AccountCodeGridMembers_DragDrop);
                this.dualGridMembershipAccountCode.GridMembers.Grid.DragOver += new DragEventHandler(AccountCodeGridMembers_DragOver);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DragDrop += new DragEventHandler(AccountCodeGridNonMembers_DragDrop);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DragOver += new DragEventHandler(AccountCodeGridNonMembers_DragOver);
                // The members grid and the non-members grid share one Changed handler and one
                // Changing handler. A sort change in either grid therefore recomputes the sort
                // order of both lists and reloads both.
                this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new ListPropertyChangedEventHandler(SortedColumns_ChangedAccountCode);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new ListPropertyChangedEventHandler(SortedColumns_ChangedAccountCode);
                this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
            }

            if (this.dualGridMembershipExtension != null)
            {
                this.dualGridMembershipExtension.AddingToSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipExtension_AddingToSelectedList);
                this.dualGridMembershipExtension.RemovingFromSelectedList += new EventHandler<GridItemsChangedEventArgs>(dualGridMembershipExtension_RemovingFromSelectedList);
                this.dualGridMembershipExtension.MembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(ExtensionMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.MembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(ExtensionMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.MembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(ExtensionMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.NonMembersPagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(ExtensionNonMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.NonMembersPagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(ExtensionNonMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.NonMembersPagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(ExtensionNonMembersPagingControl_Navigation);
                this.dualGridMembershipExtension.GridMembers.PerformSearch += new EventHandler<PerformSearchEventArgs>(ExtensionMembers_PerformSearch);
                this.dualGridMembershipExtension.GridMembers.SearchReset += new EventHandler<System.EventArgs>(ExtensionMembers_SearchReset);
                this.dualGridMembershipExtension.GridNonMembers.PerformSearch += new EventHandler<PerformSearchEventArgs>(ExtensionNonMembers_PerformSearch);
                this.dualGridMembershipExtension.GridNonMembers.SearchReset += new EventHandler<System.EventArgs>(ExtensionNonMembers_SearchReset);
                this.dualGridMembershipExtension.GridMembers.Grid.Table.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipExtension.GridNonMembers.Grid.Table.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(DualMembershipGrids_Table_QueryCellStyleInfo);
                this.dualGridMembershipExtension.GridMembers.Grid.DragDrop += new DragEventHandler(ExtensionGridMembers_DragDrop);
                this.dualGridMembershipExtension.GridMembers.Grid.DragOver += new DragEventHandler(ExtensionGridMembers_DragOver);
                this.dualGridMembershipExtension.GridNonMembers.Grid.DragDrop += new DragEventHandler(ExtensionGridNonMembers_DragDrop);
                this.dualGridMembershipExtension.GridNonMembers.Grid.DragOver += new DragEventHandler(ExtensionGridNonMembers_DragOver);
                this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += new ListPropertyChangedEventHandler(SortedColumns_ChangedExtension);
                this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += new ListPropertyChangedEventHandler(SortedColumns_ChangedExtension);
                this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
                this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
            }

            base.hookEvents();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the designer columns of both account-code grids with two read-only columns,
        /// Name and Reporting. Both columns are excluded from grouping, used by the search filter,
        /// and shown without row checkboxes. The search toolbar is enabled on both grids.
        /// </summary>
        private void createAccountCodeMembershipControl()
        {
            this.dualGridMembershipAccountCode.GridMembers.ShowSearchToolBar = true;
            // The grid does not bind through a currency manager and does not build child relations
            // from the data, so it shows only the two columns defined below.
            this.dualGridMembershipAccountCode.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipAccountCode.GridMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.Columns.Clear();

            // MappingName ties the column to the entity property, and Name is copied from it. The
            // search and sort code looks properties up by descriptor.Name, so both names must stay
            // the same for that lookup to find the property.
            var membersNameColumn = new GridColumnDescriptor {MappingName = "Name"};
            membersNameColumn.Name = membersNameColumn.MappingName;
            membersNameColumn.HeaderText = Resources.Name;
            membersNameColumn.ReadOnly = true;
            membersNameColumn.Width = -1;
            var membersReportingColumn = new GridColumnDescriptor {MappingName = "Reporting"};
            membersReportingColumn.Name = membersReportingColumn.MappingName;
            membersReportingColumn.HeaderText = Resources.Reporting;
            membersReportingColumn.ReadOnly = true;
            membersReportingColumn.Width = -1;

            this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.Columns.AddRange(new[] { membersNameColumn, membersReportingColumn });

            this.dualGridMembershipAccountCode.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(membersNameColumn);
            this.dualGridMembershipAccountCode.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(membersReportingColumn);

            this.dualGridMembershipAccountCode.GridMembers.GridColumnDescriptorsToFilterOn.Add(membersNameColumn);
            this.dualGridMembershipAccountCode.GridMembers.GridColumnDescriptorsToFilterOn.Add(membersReportingColumn);
            this.dualGridMembershipAccountCode.GridMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridMembershipAccountCode.GridNonMembers.ShowSearchToolBar = true;
            // The non-members grid gets cloned descriptors instead of the members grid's
            // instances, so each grid's table descriptor holds its own column objects.
            var nameAssigned = membersNameColumn.Clone();
            var reportingAssigned = membersReportingColumn.Clone();

            this.dualGridMembershipAccountCode.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipAccountCode.GridNonMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new[] { nameAssigned, reportingAssigned });
            this.dualGridMembershipAccountCode.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameAssigned);
            this.dualGridMembershipAccountCode.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(reportingAssigned);
            this.dualGridMembershipAccountCode.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameAssigned);
            this.dualGridMembershipAccountCode.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(reportingAssigned);
            this.dualGridMembershipAccountCode.GridNonMembers.ShowCheckBoxesForEachRecord = false;
            
            // These toolbar settings override the false values from InitializeComponent, because
            // this method runs later, from LoadState.
            this.dualGridMembershipAccountCode.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipAccountCode.GridMembers.ShowSearchToolBar = true;

            this.dualGridMembershipAccountCode.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowSearchToolBar = true;
        }


        /// <summary>
        /// Clears the filter and sort of both extension collections, applies the stored sort
        /// orders, and loads each collection at its remembered page. LoadState's worker thread
        /// calls this, and so does SortedColumns_ChangedExtension on the UI thread.
        /// </summary>
        private void initializeDualExtensionListBoxDataSources()
        {
            // ClearWhere drops any search filter left on the collection, so this reload always
            // shows the unfiltered membership list.
            DataSource.AssignedExtensions.ClearWhere().ClearOrderBy();
            DataSource.AssignedExtensions.OrderBy(ColumnSortOrderByColumnsForMembersExtension);
            DataSource.LoadAssignedExtensions(m_currentPageMemberForExtension, App.Options.PageSize);

            DataSource.UnassignedExtensions.ClearWhere().ClearOrderBy();
            DataSource.UnassignedExtensions.OrderBy(ColumnSortOrderByColumnsForNonMembersExtension);
            DataSource.LoadUnassignedExtensions(m_currentPageNonMemberForExtension, App.Options.PageSize);

            // Each paging control gets page index 1, the number of rows just loaded, and the
            // server-side total of the collection.
            this.dualGridMembershipExtension.MembersPagingControl.Initialize(1, DataSource.AssignedExtensions.Count, DataSource.TotalNumberOfAssignedExtensions());
            this.dualGridMembershipExtension.NonMembersPagingControl.Initialize(1, DataSource.UnassignedExtensions.Count, DataSource.TotalNumberOfUnassignedExtensions());
        }

        /// <summary>
        /// Account-code counterpart: resets, sorts and loads the assigned and unassigned account
        /// codes, then sets up both paging controls.
        /// </summary>
        private void initializeDualAccountCodeListBoxDataSources()
        {
            DataSource.AssignedAccountCodes.ClearWhere().ClearOrderBy();
            DataSource.AssignedAccountCodes.OrderBy(ColumnSortOrderByColumnsForMembersAccountCode);
            DataSource.LoadAssignedAccountCodes(m_currentPageMemberForAccountCode, App.Options.PageSize);

            DataSource.UnassignedAccountCodes.ClearWhere().ClearOrderBy();
            DataSource.UnassignedAccountCodes.OrderBy(ColumnSortOrderByColumnsForNonMembersAccountCode);
            DataSource.LoadUnassignedAccountCodes(m_currentPageNonMemberForAccountCode, App.Options.PageSize);

            this.dualGridMembershipAccountCode.MembersPagingControl.Initialize(1, DataSource.AssignedAccountCodes.Count, DataSource.TotalNumberOfAssignedAccountCodes());
            this.dualGridMembershipAccountCode.NonMembersPagingControl.Initialize(1, DataSource.UnassignedAccountCodes.Count, DataSource.TotalNumberOfUnassignedAccountCodes());
        }

        /// <summary>
        /// Same column setup as the account-code control. This one also hides the Add All and
        /// Remove All buttons.
        /// </summary>
        private void createExtensionMembershipControl()
        {
            this.dualGridMembershipExtension.GridMembers.ShowSearchToolBar = true;
            this.dualGridMembershipExtension.AddAllButtonVisible = false;
            this.dualGridMembershipExtension.RemoveAllButtonVisible = false;
            this.dualGridMembershipExtension.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipExtension.GridMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.Columns.Clear();

            var membersNameColumn = new GridColumnDescriptor();
            var membersReportingColumn = new GridColumnDescriptor();

            membersNameColumn.MappingName = "Name";
            membersNameColumn.Name = membersNameColumn.MappingName;
            membersNameColumn.HeaderText = Resources.Name;
            membersNameColumn.ReadOnly = true;
            membersNameColumn.Width = -1;

            membersReportingColumn.MappingName = "Reporting";
            membersReportingColumn.Name = membersReportingColumn.MappingName;
            membersReportingColumn.HeaderText = Resources.Reporting;
            membersReportingColumn.ReadOnly = true;
            membersReportingColumn.Width = -1;

            this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.Columns.AddRange(new[] { membersNameColumn, membersReportingColumn });
            this.dualGridMembershipExtension.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(membersNameColumn);
            this.dualGridMembershipExtension.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(membersReportingColumn);
            this.dualGridMembershipExtension.GridMembers.GridColumnDescriptorsToFilterOn.Add(membersNameColumn);
            this.dualGridMembershipExtension.GridMembers.GridColumnDescriptorsToFilterOn.Add(membersReportingColumn);
            this.dualGridMembershipExtension.GridMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridMembershipExtension.GridNonMembers.ShowSearchToolBar = true;
            var nameAssigned = membersNameColumn.Clone();
            var reportingAssigned = membersReportingColumn.Clone();

            this.dualGridMembershipExtension.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipExtension.GridNonMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new[] { nameAssigned, reportingAssigned });
            this.dualGridMembershipExtension.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameAssigned);
            this.dualGridMembershipExtension.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(reportingAssigned);
            this.dualGridMembershipExtension.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameAssigned);
            this.dualGridMembershipExtension.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(reportingAssigned);
            this.dualGridMembershipExtension.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridMembershipExtension.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipExtension.GridMembers.ShowSearchToolBar = true;

            this.dualGridMembershipExtension.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipExtension.GridNonMembers.ShowSearchToolBar = true;
        }

        /// <summary>
        /// Assigns the moved items to the Subscriber and refreshes both extension grids. Each item
        /// is converted with 'as', so any item that is not an Extension goes into the array as
        /// null. The finally block ends the update and rebuilds both grids whatever happens.
        /// </summary>
        private void dualGridMembershipExtension_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipExtension.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridNonMembers.Grid.BeginUpdate();

                DataSource.AssignExtensions((e.Items.Select(anObject => anObject as Extension)).ToArray());

                // An emptied unassigned page is refilled at once when more pages exist. Example:
                // on page 2 of the unassigned list, moving all 50 rows leaves Count 0.
                // HasMorePages is true, so page 3 (CurrentPageIndex + 1) is loaded with sort and
                // filter cleared and bound to the grid. SelectedRecordsCount is reset to 0 even
                // when no more pages exist.
                if (DataSource.UnassignedExtensions.Count == 0)
                {
                    this.dualGridMembershipExtension.NonMembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.UnassignedExtensions.HasMorePages)
                    {
                        this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = null;
                        DataSource.UnassignedExtensions.ClearOrderBy().ClearWhere();
                        this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedExtensions(this.dualGridMembershipExtension.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }

                // Both paging controls are rebuilt with their current index, the rows now in each
                // collection, the server totals and the more-pages flag, because the assignment
                // changes the counts on both sides.
                this.dualGridMembershipExtension.MembersPagingControl.Initialize(this.dualGridMembershipExtension.MembersPagingControl.CurrentPageIndex,
                                                                    DataSource.AssignedExtensions.Count,
                                                                    DataSource.TotalNumberOfAssignedExtensions(), DataSource.AssignedExtensions.HasMorePages);

                this.dualGridMembershipExtension.NonMembersPagingControl.Initialize(this.dualGridMembershipExtension.NonMembersPagingControl.CurrentPageIndex,
                                                                    DataSource.UnassignedExtensions.Count,
                                                                    DataSource.TotalNumberOfUnassignedExtensions(), DataSource.UnassignedExtensions.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                // Any failure in the assignment, the reload or the validation is reported in a
                // message box. The finally block still ends updating and redraws the grids.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // EndUpdate(true) is followed by Reinitialize and then Refresh on each grid, so
                // the rows are rebuilt from the changed collections and repainted.
                this.dualGridMembershipExtension.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipExtension.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipExtension.GridMembers.Grid.Refresh();
                this.dualGridMembershipExtension.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipExtension.GridNonMembers.Grid.Reinitialize();
                this.dualGridMembershipExtension.GridNonMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// Mirror of the adding handler. It unassigns the items and, when the assigned page becomes
        /// empty while more pages exist, loads the next assigned page into the members grid.
        /// </summary>
        private void dualGridMembershipExtension_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipExtension.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridNonMembers.Grid.BeginUpdate();

                DataSource.UnassignExtensions((e.Items.Select(anObject => anObject as Extension)).ToArray());

                // Example: removing every row from the last-viewed assigned page leaves Count 0.
                // If HasMorePages is true, page CurrentPageIndex + 1 is loaded with sort and
                // filter cleared.
                if (DataSource.AssignedExtensions.Count == 0)
                {
                    this.dualGridMembershipExtension.MembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.AssignedExtensions.HasMorePages)
                    {
                        this.dualGridMembershipExtension.GridMembers.Grid.DataSource = null;
                        DataSource.AssignedExtensions.ClearOrderBy().ClearWhere();
                        this.dualGridMembershipExtension.GridMembers.Grid.DataSource = DataSource.LoadAssignedExtensions(this.dualGridMembershipExtension.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }
                
                this.dualGridMembershipExtension.MembersPagingControl.Initialize(this.dualGridMembershipExtension.MembersPagingControl.CurrentPageIndex,
                                                                    DataSource.AssignedExtensions.Count,
                                                                    DataSource.TotalNumberOfAssignedExtensions(), DataSource.AssignedExtensions.HasMorePages);

                this.dualGridMembershipExtension.NonMembersPagingControl.Initialize(this.dualGridMembershipExtension.NonMembersPagingControl.CurrentPageIndex,
                                                                    DataSource.UnassignedExtensions.Count,
                                                                    DataSource.TotalNumberOfUnassignedExtensions(), DataSource.UnassignedExtensions.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.dualGridMembershipExtension.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipExtension.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipExtension.GridMembers.Grid.Refresh();
                this.dualGridMembershipExtension.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipExtension.GridNonMembers.Grid.Reinitialize();
                this.dualGridMembershipExtension.GridNonMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// Assigns account codes in the same way as the extension handler. Here the next unassigned
        /// page is loaded only when the page is empty and more pages exist, and the non-members
        /// SelectedRecordsCount is not reset.
        /// </summary>
        private void dualGridMembershipAccountCode_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.BeginUpdate();

                // Items that are not an AccountCode become null entries in the array passed to
                // AssignAccountCodes.
                DataSource.AssignAccountCodes((e.Items.Select(anObject => anObject as AccountCode)).ToArray());

                if (DataSource.UnassignedAccountCodes.Count == 0 && DataSource.UnassignedAccountCodes.HasMorePages)
                {
                    this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = null;
                    DataSource.UnassignedAccountCodes.ClearOrderBy().ClearWhere();
                    this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedAccountCodes(this.dualGridMembershipAccountCode.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                }
                
                this.dualGridMembershipAccountCode.MembersPagingControl.Initialize(this.dualGridMembershipAccountCode.MembersPagingControl.CurrentPageIndex,
                                                                    DataSource.AssignedAccountCodes.Count,
                                                                    DataSource.TotalNumberOfAssignedAccountCodes(), DataSource.AssignedAccountCodes.HasMorePages);

                this.dualGridMembershipAccountCode.NonMembersPagingControl.Initialize(this.dualGridMembershipAccountCode.NonMembersPagingControl.CurrentPageIndex,
                                                                    DataSource.UnassignedAccountCodes.Count,
                                                                    DataSource.TotalNumberOfUnassignedAccountCodes(), DataSource.UnassignedAccountCodes.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipAccountCode.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipAccountCode.GridMembers.Grid.Refresh();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Reinitialize();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// Unassigns account codes. When the assigned page becomes empty, the selected count is
        /// reset, and the next page is loaded if one exists.
        /// </summary>
        private void dualGridMembershipAccountCode_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.BeginUpdate();

                DataSource.UnassignAccountCodes((e.Items.Select(anObject => anObject as AccountCode)).ToArray());

                if (DataSource.AssignedAccountCodes.Count == 0)
                {
                    this.dualGridMembershipAccountCode.MembersPagingControl.SelectedRecordsCount = 0;
                    if (DataSource.AssignedAccountCodes.HasMorePages)
                    {
                        this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = null;
                        DataSource.AssignedAccountCodes.ClearOrderBy().ClearWhere();
                        this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = DataSource.LoadAssignedAccountCodes(this.dualGridMembershipAccountCode.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
                    }
                }
                
                this.dualGridMembershipAccountCode.MembersPagingControl.Initialize(this.dualGridMembershipAccountCode.MembersPagingControl.CurrentPageIndex,
                                                                    DataSource.AssignedAccountCodes.Count,
                                                                    DataSource.TotalNumberOfAssignedAccountCodes(), DataSource.AssignedAccountCodes.HasMorePages);

                this.dualGridMembershipAccountCode.NonMembersPagingControl.Initialize(this.dualGridMembershipAccountCode.NonMembersPagingControl.CurrentPageIndex,
                                                                    DataSource.UnassignedAccountCodes.Count,
                                                                    DataSource.TotalNumberOfUnassignedAccountCodes(), DataSource.UnassignedAccountCodes.HasMorePages);
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipAccountCode.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipAccountCode.GridMembers.Grid.Refresh();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Reinitialize();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Refresh();
            }
        }


        /// <summary>
        /// Cell-style handler shared by all four membership grids. A row is bold when its business
        /// object is dirty or is flagged as a new group member, so a maintainer can see which rows
        /// changed since loading. Every other record row is set to not bold.
        /// </summary>
        private static void DualMembershipGrids_Table_QueryCellStyleInfo(
            object sender,
            GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                // Caption and header elements have no record, so GetRecord returns null and their
                // style is not touched.
                Record record = e.TableCellIdentity.DisplayElement.GetRecord();

                if (record != null)
                {
                    var item = record.GetData() as IEditableBusinessObject;

                    // The cast to IEntity throws for a business object that does not implement it.
                    // The empty catch below swallows that and any other failure, leaving the cell
                    // style as the grid supplied it.
                    if (item != null &&
                        (item.IsDirty || ((IEntity)item).IsNewGroupMember))
                    {
                        e.Style.Font.Bold = true;
                    }
                    else
                    {
                        e.Style.Font.Bold = false;
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Clears a search on the assigned account codes. The grid is detached, the collection's
        /// order and filter are rebuilt, and page 1 is loaded with the paging control's own page
        /// size.
        /// </summary>
        private void AccountCodeMembers_SearchReset(object sender, System.EventArgs e)
        {
            PagingControl pagingControl = this.dualGridMembershipAccountCode.MembersPagingControl;

            this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = null;
            // With no filter text left, only the first sorted column is reapplied, or order and
            // filter are both cleared when nothing is sorted. With filter text still present, the
            // existing filter and order stay. Example: a grid sorted by Reporting and then Name
            // reloads ordered by Reporting only.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor descriptor = this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.AssignedAccountCodes.ClearOrderBy().OrderBy(((Entity<Subscriber>)DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
                }
                else
                    DataSource.AssignedAccountCodes.ClearOrderBy().ClearWhere();
            }
            // The result of LoadAssignedAccountCodes is bound directly to the grid. The paging
            // control is then reset to page 1 with the new counts.
            this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = DataSource.LoadAssignedAccountCodes(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.AssignedAccountCodes.Count, DataSource.TotalNumberOfAssignedAccountCodes());
            m_accountCodeMembersSearchResults = null;
        }

        /// <summary>
        /// Builds a filtered copy of the assigned account codes, loads its first page, synchronizes
        /// that page with the Subscriber, and shows the filtered collection in place of the normal
        /// list.
        /// </summary>
        private void AccountCodeMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Perform search
            PerformMembershipSearch(e,
                ref m_accountCodeMembersSearchResults,
                this.dualGridMembershipAccountCode.GridMembers,
                DataSource.AssignedAccountCodes);

            this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = null;
            // The synchronize call returns a count of failures, and the total shown is reduced by
            // that count. Example: 120 matching records with 3 failures gives a paging total of
            // 117. Page 1 is loaded with App.Options.PageSize, not the paging control's size.
            int synchFailures = DataSource.SynchronizeAssignedAccountCode(
                m_accountCodeMembersSearchResults.Load(1, App.Options.PageSize) as AccountCodeCollection, false);

            this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = m_accountCodeMembersSearchResults;
            // When binding leaves the grid without a data source, the paging control is
            // initialized with page 1, no rows and a total of -1.
            if (this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource == null)
                this.dualGridMembershipAccountCode.MembersPagingControl.Initialize(1, 0, -1);
            else
                this.dualGridMembershipAccountCode.MembersPagingControl.Initialize(1, m_accountCodeMembersSearchResults.Count, m_accountCodeMembersSearchResults.TotalNumberOfRecords - synchFailures);
        }

        /// <summary>
        /// Builds a search collection from a clone of the membership collection. Its filter is the
        /// membership collection's existing conditions followed by the search conditions, and its
        /// sort is the grid's first sort column. The result is returned through the ref argument,
        /// replacing whatever the caller's field held.
        /// </summary>
        private void PerformMembershipSearch(PerformSearchEventArgs e, ref IEntityCollection searchResultsCollection, GroupingFilteredList groupingFilteredList, IEntityCollection membershipCollection)
        {
            // The existing conditions are saved before the clone is changed, so they can be put
            // back in front of the search terms.
            IEnumerable<WhereInfo> infos = membershipCollection.GetWhereInfos();
            // Search terms are built on a clone, so the membership collection keeping its own
            // conditions is what the grid shows after a reset.
            searchResultsCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), e);
            IEnumerable<WhereInfo> infos2 = searchResultsCollection.GetWhereInfos();
            // The where list is rebuilt in order: the saved membership conditions first, then the
            // search conditions inside one where group, so the search terms stay together as one
            // sub-expression.
            searchResultsCollection.ClearWhere();
            searchResultsCollection.Where(infos);
            searchResultsCollection.BeginWhereGroup();
            searchResultsCollection.Where(infos2);
            searchResultsCollection.EndWhereGroup();

            // Only the first sorted column is used. Its property is resolved by column name
            // through the Subscriber entity's GetPropertyInfoByName.
            if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                SortColumnDescriptor descriptor = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];
                searchResultsCollection.ClearOrderBy();
                searchResultsCollection.OrderBy(((Entity<Subscriber>)DataSource).GetPropertyInfoByName(descriptor.Name),
                                                 descriptor.SortDirection);
            }
        }

        /// <summary>
        /// Handles first, next and previous on the assigned account codes pager. The requested page
        /// is loaded into the Subscriber's collection, the index is remembered for later reloads,
        /// and the event args are filled in so the pager can update. Any failure sets Cancel.
        /// </summary>
        private void AccountCodeMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.BeginUpdate();
                // The grid is detached while the collection reloads and rebound to it at the end
                // of the try block.
                this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = null;

                if (DataSource.AssignedAccountCodes != null)
                {
                    DataSource.LoadAssignedAccountCodes(e.PageIndex, e.PageSize);

                    m_currentPageMemberForAccountCode = e.PageIndex;
                }

                // A null collection gives zero counts and a cancelled navigation. Otherwise the
                // pager gets the page's row count, the server total and the more-pages flag.
                if (DataSource.AssignedAccountCodes == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.AssignedAccountCodes.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfAssignedAccountCodes();
                    e.HasMorePages = DataSource.AssignedAccountCodes.HasMorePages;
                }

                this.dualGridMembershipAccountCode.GridMembers.Grid.DataSource = DataSource.AssignedAccountCodes;
            }
            catch (Exception)
            {
                // Any exception cancels the navigation. The finally block still ends the grid
                // update.
                e.Cancel = true;
            }
            finally
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Clears a search on the unassigned account codes. Unlike the members reset, the grid is
        /// bound to the collection itself after the paging control is set up.
        /// </summary>
        private void AccountCodeNonMembers_SearchReset(object sender, System.EventArgs e)
        {
            PagingControl pagingControl = this.dualGridMembershipAccountCode.NonMembersPagingControl;

            this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = null;
            // Filter and order are rebuilt only when the pager holds no filter text. Otherwise the
            // current conditions stay.
            if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                if (this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor descriptor = this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    DataSource.UnassignedAccountCodes.ClearOrderBy().OrderBy(((Entity<Subscriber>)DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
                }
                else
                    DataSource.UnassignedAccountCodes.ClearOrderBy().ClearWhere();
            }
            DataSource.LoadUnassignedAccountCodes(1, pagingControl.CurrentPageSize);
            pagingControl.Initialize(1, DataSource.UnassignedAccountCodes.Count, DataSource.TotalNumberOfUnassignedAccountCodes());
            this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = DataSource.UnassignedAccountCodes;
            m_accountCodeNonMembersSearchResults = null;
        }

        /// <summary>
        /// Search on the unassigned account codes. It builds and loads the filtered collection in
        /// the same way as the members search, but synchronizes through
        /// SynchronizeUnassignedAccountCode.
        /// </summary>
        private void AccountCodeNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {

            PerformMembershipSearch(e,
               ref m_accountCodeNonMembersSearchResults,
               this.dualGridMembershipAccountCode.GridNonMembers,
               DataSource.UnassignedAccountCodes);

            this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = null;
            // The paging total is the search total minus the synchronize failures returned here.
            int synchFailures = DataSource.SynchronizeUnassignedAccountCode(
                m_accountCodeNonMembersSearchResults.Load(1, App.Options.PageSize) as AccountCodeCollection, false);

            this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = m_accountCodeNonMembersSearchResults;
            if (this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource == null)
                this.dualGridMembershipAccountCode.NonMembersPagingControl.Initialize(1, 0, -1);
            else
                this.dualGridMembershipAccountCode.NonMembersPagingControl.Initialize(1, m_accountCodeNonMembersSearchResults.Count, m_accountCodeNonMembersSearchResults.TotalNumberOfRecords - synchFailures);
        }

        /// <summary>
        /// Pages the unassigned account codes. It follows the same steps as the members pager and
        /// remembers the index in m_currentPageNonMemberForAccountCode.
        /// </summary>
        private void AccountCodeNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = null;

                if (DataSource.UnassignedAccountCodes != null)
                {
                    DataSource.LoadUnassignedAccountCodes(e.PageIndex, e.PageSize);

                    m_currentPageNonMemberForAccountCode = e.PageIndex;
                }

                if (DataSource.UnassignedAccountCodes == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.UnassignedAccountCodes.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfUnassignedAccountCodes();
                    e.HasMorePages = DataSource.UnassignedAccountCodes.HasMorePages;
                }

                this.dualGridMembershipAccountCode.GridNonMembers.Grid.DataSource = DataSource.UnassignedAccountCodes;
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            finally
            {
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Clears a search on the assigned extensions inside BeginUpdate and EndUpdate. When a sort
        /// column exists, the where conditions are also cleared after the order is set.
        /// </summary>
        private void ExtensionMembers_SearchReset(object sender, System.EventArgs e)
        {
            PagingControl pagingControl = this.dualGridMembershipExtension.MembersPagingControl;
            try
            {
                this.dualGridMembershipExtension.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridMembers.Grid.DataSource = null;
                // Example: a sorted grid with no filter text reloads page 1 ordered by its first
                // sort column and with no conditions.
                if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
                {
                    if (this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                    {
                        SortColumnDescriptor descriptor = this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                        DataSource.AssignedExtensions.ClearOrderBy().OrderBy(((Entity<Subscriber>)DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection).ClearWhere();
                    }
                    else
                        DataSource.AssignedExtensions.ClearOrderBy().ClearWhere();
                }
                this.dualGridMembershipExtension.GridMembers.Grid.DataSource = DataSource.LoadAssignedExtensions(1, pagingControl.CurrentPageSize);
                pagingControl.Initialize(1, DataSource.AssignedExtensions.Count, DataSource.TotalNumberOfAssignedExtensions());
                m_extensionMembersSearchResults = null;
            }
            finally
            {
                this.dualGridMembershipExtension.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Search on the assigned extensions. The filtered page is synchronized through
        /// SynchronizeAssignedExtension before the filtered collection is bound.
        /// </summary>
        private void ExtensionMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e,
                ref m_extensionMembersSearchResults,
                this.dualGridMembershipExtension.GridMembers,
                DataSource.AssignedExtensions);

            this.dualGridMembershipExtension.GridMembers.Grid.DataSource = null;
            int synchFailures = DataSource.SynchronizeAssignedExtension(
                m_extensionMembersSearchResults.Load(1, App.Options.PageSize) as ExtensionCollection, false);

            this.dualGridMembershipExtension.GridMembers.Grid.DataSource = m_extensionMembersSearchResults;
            if (this.dualGridMembershipExtension.GridMembers.Grid.DataSource == null)
                this.dualGridMembershipExtension.MembersPagingControl.Initialize(1, 0, -1);
            else
                this.dualGridMembershipExtension.MembersPagingControl.Initialize(1, m_extensionMembersSearchResults.Count, m_extensionMembersSearchResults.TotalNumberOfRecords - synchFailures);
        }

        /// <summary>
        /// Pages the assigned extensions and stores the requested index in
        /// m_currentPageMemberForExtension. That index is the page that
        /// initializeDualExtensionListBoxDataSources reloads after a sort change.
        /// </summary>
        private void ExtensionMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                this.dualGridMembershipExtension.GridMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridMembers.Grid.DataSource = null;

                if (DataSource.AssignedExtensions != null)
                {
                    DataSource.LoadAssignedExtensions(e.PageIndex, e.PageSize);

                    m_currentPageMemberForExtension = e.PageIndex;
                }

                if (DataSource.AssignedExtensions == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.AssignedExtensions.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfAssignedExtensions();
                    e.HasMorePages = DataSource.AssignedExtensions.HasMorePages;
                }

                this.dualGridMembershipExtension.GridMembers.Grid.DataSource = DataSource.AssignedExtensions;
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            finally
            {
                this.dualGridMembershipExtension.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Clears a search on the unassigned extensions and reloads page 1 using the pager's page
        /// size.
        /// </summary>
        private void ExtensionNonMembers_SearchReset(object sender, System.EventArgs e)
        {
            PagingControl pagingControl = this.dualGridMembershipExtension.NonMembersPagingControl;
            try
            {
                this.dualGridMembershipExtension.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = null;
                if (string.IsNullOrEmpty(pagingControl.CurrentFilterString))
                {
                    if (this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                    {
                        SortColumnDescriptor descriptor = this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                        DataSource.UnassignedExtensions.ClearOrderBy().OrderBy(((Entity<Subscriber>)DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection).ClearWhere();
                    }
                    else
                        DataSource.UnassignedExtensions.ClearOrderBy().ClearWhere();
                }
                this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedExtensions(1, pagingControl.CurrentPageSize);
                pagingControl.Initialize(1, DataSource.UnassignedExtensions.Count, DataSource.TotalNumberOfUnassignedExtensions());
                m_extensionNonMembersSearchResults = null;
            }
            finally
            {
                this.dualGridMembershipExtension.GridNonMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Search on the unassigned extensions. The paging total shown is TotalNumberOfRecords
        /// minus the synchronize failures.
        /// </summary>
        private void ExtensionNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e,
              ref m_extensionNonMembersSearchResults,
              this.dualGridMembershipExtension.GridNonMembers,
              DataSource.UnassignedExtensions);

            this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = null;
            int synchFailures = DataSource.SynchronizeUnassignedExtension(
                m_extensionNonMembersSearchResults.Load(1, App.Options.PageSize) as ExtensionCollection, false);

            this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = m_extensionNonMembersSearchResults;
            if (this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource == null)
                this.dualGridMembershipExtension.NonMembersPagingControl.Initialize(1, 0, -1);
            else
                this.dualGridMembershipExtension.NonMembersPagingControl.Initialize(1, m_extensionNonMembersSearchResults.Count, m_extensionNonMembersSearchResults.TotalNumberOfRecords - synchFailures);
        }

        /// <summary>
        /// Pages the unassigned extensions, rebinds the grid to the collection and reports counts
        /// back through the event args. Failures set Cancel.
        /// </summary>
        private void ExtensionNonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            try
            {
                this.dualGridMembershipExtension.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = null;

                if (DataSource.AssignedExtensions != null)
                {
                    DataSource.LoadUnassignedExtensions(e.PageIndex, e.PageSize);

                    m_currentPageNonMemberForExtension = e.PageIndex;
                }

                if (DataSource.UnassignedExtensions == null)
                {
                    e.RecordCount = 0;
                    e.TotalRecordCount = 0;
                    e.Cancel = true;
                }
                else
                {
                    e.RecordCount = DataSource.UnassignedExtensions.Count;
                    e.TotalRecordCount = DataSource.TotalNumberOfUnassignedExtensions();
                    e.HasMorePages = DataSource.UnassignedExtensions.HasMorePages;
                }

                this.dualGridMembershipExtension.GridNonMembers.Grid.DataSource = DataSource.UnassignedExtensions;
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            finally
            {
                this.dualGridMembershipExtension.GridNonMembers.Grid.EndUpdate(true);
            }
        }
        #endregion

        /// <summary>
        /// Reacts only when a SortColumnDescriptor is added or removed. Other change types and
        /// items are ignored. Both sort orders are recomputed from both grids, then both extension
        /// lists are reloaded at their remembered pages.
        /// </summary>
        private void SortedColumns_ChangedExtension(object sender, ListPropertyChangedEventArgs e)
        {
            //Make sure that the item is type SortColumnDescriptor and the type of change is Added or Removed
            if (e.Item != null && e.Item is SortColumnDescriptor)
            {
                if (e.Action == ListPropertyChangedType.Add
                    || e.Action == ListPropertyChangedType.Remove)
                {
                    // Get new sort information so that we can re-initialize our grid data
                    this.ColumnSortOrderByColumnsForNonMembersExtension = GetColumnSortInfo(this.dualGridMembershipExtension.GridNonMembers, DataSource.UnassignedExtensions);
                    this.ColumnSortOrderByColumnsForMembersExtension = GetColumnSortInfo(this.dualGridMembershipExtension.GridMembers, DataSource.AssignedExtensions);

                    initializeDualExtensionListBoxDataSources();
                }
            }
        }

        /// <summary>
        /// Clears selections in both extension grids and reinitializes them when their sort columns
        /// are about to change. The handler detaches itself from both grids while it works, so any
        /// Changing raised during the clearing and reinitializing does not call back into it. The
        /// finally block reattaches it even when the work throws.
        /// </summary>
        private void SortedColumns_ChangingExtension(object sender, ListPropertyChangedEventArgs e)
        {
            this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
            this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
            try
            {
                this.dualGridMembershipExtension.GridMembers.Grid.Table.
                                SelectedRecords.Clear();
                this.dualGridMembershipExtension.GridNonMembers.Grid.Table.
                                SelectedRecords.Clear();

                this.dualGridMembershipExtension.GridMembers.Grid.Reinitialize();

                this.dualGridMembershipExtension.GridNonMembers.Grid.Reinitialize();

            }
            finally
            {
                this.dualGridMembershipExtension.GridMembers.Grid.TableDescriptor.SortedColumns.
                            Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
                this.dualGridMembershipExtension.GridNonMembers.Grid.TableDescriptor.SortedColumns.
                            Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingExtension);
            }

        }

        /// <summary>
        /// Account-code counterpart of the extension sort handler. Adding or removing a sort column
        /// in either grid reloads both account-code lists with the new orders.
        /// </summary>
        private void SortedColumns_ChangedAccountCode(object sender, ListPropertyChangedEventArgs e)
        {
            //Make sure that the item is type SortColumnDescriptor and the type of change is Added or Removed
            if (e.Item != null && e.Item is SortColumnDescriptor)
            {
                if (e.Action == ListPropertyChangedType.Add
                    || e.Action == ListPropertyChangedType.Remove)
                {
                    // Get new sort information so that we can re-initialize our grid data
                    this.ColumnSortOrderByColumnsForNonMembersAccountCode = GetColumnSortInfo(this.dualGridMembershipAccountCode.GridNonMembers, DataSource.UnassignedAccountCodes);
                    this.ColumnSortOrderByColumnsForMembersAccountCode = GetColumnSortInfo(this.dualGridMembershipAccountCode.GridMembers, DataSource.AssignedAccountCodes);

                    initializeDualAccountCodeListBoxDataSources();
                }
            }
        }

        /// <summary>
        /// Clears selections and reinitializes both account-code grids before a sort change. It
        /// detaches itself during the work and reattaches in finally.
        /// </summary>
        private void SortedColumns_ChangingAccountCode(object sender, ListPropertyChangedEventArgs e)
        {
            this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
            this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
            try
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.Table.
                                SelectedRecords.Clear();
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Table.
                                SelectedRecords.Clear();

                this.dualGridMembershipAccountCode.GridMembers.Grid.Reinitialize();

                this.dualGridMembershipAccountCode.GridNonMembers.Grid.Reinitialize();

            }
            finally
            {
                this.dualGridMembershipAccountCode.GridMembers.Grid.TableDescriptor.SortedColumns.
                            Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
                this.dualGridMembershipAccountCode.GridNonMembers.Grid.TableDescriptor.SortedColumns.
                            Changing += new ListPropertyChangedEventHandler(SortedColumns_ChangingAccountCode);
            }

        }

        /// <summary>
        /// Opens a plan browser listing the Name field with single selection, and stores the chosen
        /// plan's ID in the plan control. The using block disposes the dialog and the page it
        /// hosts.
        /// </summary>
        private void ucSubscriberPlan_LaunchSelectionDialog(object sender, System.EventArgs e)
        {
            using (var selectDialog = new YourSiteExplorer.Dialogs.BrowseEntityCollectionDialog(Resources.SelectSubscriberPlanTitle,
                                                            new[] { SubscriberPlan.Properties.Name.FieldName },
                                                            true, true, new SubscriberPlanPage()))
            {
                selectDialog.SetDataSource<SubscriberPlanCollection, SubscriberPlan>(SubscriberPlan.New());
                selectDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // With multi-select off, GetSelectedRecord below returns at most one record.
                selectDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (selectDialog.ShowDialog() == DialogResult.OK)
                {
                    var subscriberPlan = selectDialog.GetSelectedRecord() as SubscriberPlan;
                    // When the dialog returns OK without a SubscriberPlan record, Guid.Empty is
                    // stored. Closing the dialog any other way leaves the value unchanged.
                    ucSubscriberPlan.Value =
                        subscriberPlan == null ? Guid.Empty : subscriberPlan.ID;
                }
            }
        }

        /// <summary>
        /// Turns a grid's sort columns into OrderByInfo entries by looking up each column name as a
        /// property of the collection's first item. An empty collection gives an empty list, and
        /// the reload then runs without ordering. Example: a non-empty collection sorted by Name
        /// ascending gives one entry, with the Name property and Ascending.
        /// </summary>
        private static IEnumerable<OrderByInfo> GetColumnSortInfo(GroupingFilteredList filteredList, IEntityCollection collection)
        {
            if (collection.Count > 0)
            {
                IEntity item = collection.First();
                if (item != null)
                {
                    return filteredList.Grid.TableDescriptor.SortedColumns.ToArray().Select(aCol =>
                                 new OrderByInfo(item.GetPropertyInfoByName(aCol.Name),
                                              aCol.SortDirection)).ToList();
                }
            }

            return new List<OrderByInfo>();
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container when disposing is true, then hands off to the
        /// base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It creates the controls, applies localized resources, sets
        /// header colours and hides the unused grid buttons. The CurrentPageSize of 50 and the
        /// false toolbar settings are overridden later by the constructor and the create methods.
        /// The plan control's LaunchSelectionDialog event is wired here rather than in hookEvents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberPage));
            this.lblName = new System.Windows.Forms.Label();
            this.lblReporting = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtReporting = new System.Windows.Forms.TextBox();
            this.tabGeneral = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabExtension = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipExtension = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabAccountCode = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipAccountCode = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.lblSubPlan = new System.Windows.Forms.Label();
            this.ucSubscriberPlan = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.panelContentContainer.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabExtension.SuspendLayout();
            this.tabAccountCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.ucSubscriberPlan);
            this.panelContentContainer.Controls.Add(this.lblSubPlan);
            this.panelContentContainer.Controls.Add(this.txtName);
            this.panelContentContainer.Controls.Add(this.lblName);
            this.panelContentContainer.Controls.Add(this.lblReporting);
            this.panelContentContainer.Controls.Add(this.txtReporting);
            this.panelContentContainer.Controls.Add(this.tabGeneral);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblReporting
            // 
            resources.ApplyResources(this.lblReporting, "lblReporting");
            this.lblReporting.Name = "lblReporting";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Tag = "Name";
            // 
            // txtReporting
            // 
            resources.ApplyResources(this.txtReporting, "txtReporting");
            this.txtReporting.Name = "txtReporting";
            this.txtReporting.Tag = "Reporting";
            // 
            // tabGeneral
            // 
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Controls.Add(this.tabExtension);
            this.tabGeneral.Controls.Add(this.tabAccountCode);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabGeneral.TabStop = false;
            this.tabGeneral.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabExtension
            // 
            this.tabExtension.Controls.Add(this.dualGridMembershipExtension);
            resources.ApplyResources(this.tabExtension, "tabExtension");
            this.tabExtension.Name = "tabExtension";
            this.tabExtension.ThemesEnabled = false;
            // 
            // dualGridMembershipExtension
            // 
            this.dualGridMembershipExtension.AddAllButtonVisible = false;
            this.dualGridMembershipExtension.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipExtension.CurrentPageSize = 50;
            resources.ApplyResources(this.dualGridMembershipExtension, "dualGridMembershipExtension");
            this.dualGridMembershipExtension.GridMembers.AllowDrop = true;
            this.dualGridMembershipExtension.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipExtension.GridMembers.Dock")));
            this.dualGridMembershipExtension.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipExtension.GridMembers.GroupByNothingText = Resources.AnswerByPosition;
            this.dualGridMembershipExtension.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipExtension.GridMembers.Location")));
            this.dualGridMembershipExtension.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipExtension.GridMembers.Margin")));
            this.dualGridMembershipExtension.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipExtension.GridMembers.ShowAddButton = false;
            this.dualGridMembershipExtension.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipExtension.GridMembers.ShowExportButton = false;
            this.dualGridMembershipExtension.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipExtension.GridMembers.ShowImportButton = false;
            this.dualGridMembershipExtension.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipExtension.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipExtension.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipExtension.GridMembers.Size")));
            this.dualGridMembershipExtension.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipExtension.GridMembers.TabIndex")));
            this.dualGridMembershipExtension.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipExtension.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipExtension.GridNonMembers.Dock")));
            this.dualGridMembershipExtension.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipExtension.GridNonMembers.GroupByNothingText = Resources.AnswerByPosition;
            this.dualGridMembershipExtension.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipExtension.GridNonMembers.Location")));
            this.dualGridMembershipExtension.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipExtension.GridNonMembers.Margin")));
            this.dualGridMembershipExtension.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipExtension.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipExtension.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipExtension.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipExtension.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipExtension.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipExtension.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipExtension.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipExtension.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipExtension.GridNonMembers.Size")));
            this.dualGridMembershipExtension.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipExtension.GridNonMembers.TabIndex")));
            this.dualGridMembershipExtension.Name = "dualGridMembershipExtension";
            this.dualGridMembershipExtension.RemoveAllButtonVisible = false;
            this.dualGridMembershipExtension.TabStop = false;
            // 
            // tabAccountCode
            // 
            this.tabAccountCode.Controls.Add(this.dualGridMembershipAccountCode);
            resources.ApplyResources(this.tabAccountCode, "tabAccountCode");
            this.tabAccountCode.Name = "tabAccountCode";
            this.tabAccountCode.ThemesEnabled = false;
            // 
            // dualGridMembershipAccountCode
            // 
            this.dualGridMembershipAccountCode.AddAllButtonVisible = false;
            this.dualGridMembershipAccountCode.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipAccountCode.CurrentPageSize = 50;
            resources.ApplyResources(this.dualGridMembershipAccountCode, "dualGridMembershipAccountCode");
            this.dualGridMembershipAccountCode.GridMembers.AllowDrop = true;
            this.dualGridMembershipAccountCode.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipAccountCode.GridMembers.Dock")));
            this.dualGridMembershipAccountCode.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipAccountCode.GridMembers.GroupByNothingText = Resources.AnswerByPosition;
            this.dualGridMembershipAccountCode.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipAccountCode.GridMembers.Location")));
            this.dualGridMembershipAccountCode.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipAccountCode.GridMembers.Margin")));
            this.dualGridMembershipAccountCode.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipAccountCode.GridMembers.ShowAddButton = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowExportButton = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowImportButton = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipAccountCode.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipAccountCode.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipAccountCode.GridMembers.Size")));
            this.dualGridMembershipAccountCode.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipAccountCode.GridMembers.TabIndex")));
            this.dualGridMembershipAccountCode.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipAccountCode.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipAccountCode.GridNonMembers.Dock")));
            this.dualGridMembershipAccountCode.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipAccountCode.GridNonMembers.GroupByNothingText = Resources.AnswerByPosition;
            this.dualGridMembershipAccountCode.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipAccountCode.GridNonMembers.Location")));
            this.dualGridMembershipAccountCode.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipAccountCode.GridNonMembers.Margin")));
            this.dualGridMembershipAccountCode.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipAccountCode.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipAccountCode.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipAccountCode.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipAccountCode.GridNonMembers.Size")));
            this.dualGridMembershipAccountCode.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipAccountCode.GridNonMembers.TabIndex")));
            this.dualGridMembershipAccountCode.Name = "dualGridMembershipAccountCode";
            this.dualGridMembershipAccountCode.RemoveAllButtonVisible = false;
            // 
            // lblSubPlan
            // 
            resources.ApplyResources(this.lblSubPlan, "lblSubPlan");
            this.lblSubPlan.Name = "lblSubPlan";
            // 
            // ucSubscriberPlan
            // 
            resources.ApplyResources(this.ucSubscriberPlan, "ucSubscriberPlan");
            this.ucSubscriberPlan.Name = "ucSubscriberPlan";
            this.ucSubscriberPlan.ShowClearButton = true;
            this.ucSubscriberPlan.LaunchSelectionDialog += new System.EventHandler(this.ucSubscriberPlan_LaunchSelectionDialog);
            // 
            // SubscriberPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SubscriberPage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.tabExtension.ResumeLayout(false);
            this.tabAccountCode.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
