/*
 * Provides the property page for a ring group, built on the shared queue page. LoadState binds the
 * options-tab controls to ring group properties, hides the queue features this page doesn't use,
 * and fills the class-of-service and ring algorithm lists. OnDataSourceChanged re-runs the
 * matching UI refresh when the media server, failover server or ring algorithm changes. The
 * membership tab is filled in two steps: LoadMemberSource pages the member and non-member
 * collections from the data object, and AfterMemberLoadComplete then rebinds both grids, their
 * paging controls and the configured columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using RingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class RingGroupPage : QueuePageBase
    {
        public RingGroupPage()
        {
            // The designer sets fixed limits on these controls, so the lines below replace them
            // with the limits declared on RingGroup; this keeps the controls and the entity using
            // the same range.
            InitializeComponent();
            ucMediaServer.ShowLaunchButton = true;
            mCallQueuedTimerTimeControl.MaximumValue = RingGroup.cCallQueuedTimerMaxValue;
            mCallQueuedTimerTimeControl.MinimumValue = RingGroup.cCallQueuedTimerMinValue;
            mCallRingingTimerTimeControl.MaximumValue = RingGroup.cCallRingingTimerMaxValue;
            mCallRingingTimerTimeControl.MinimumValue = RingGroup.cCallRingingTimerMinValue;

            mCallCoverageServiceNumberUpDown.Maximum = RingGroup.cCallCoverageServiceNumberMaxValue;
            mCallCoverageServiceNumberUpDown.Minimum = RingGroup.cCallCoverageServiceNumberMinValue;

            // Typing into a NumericUpDown can briefly hold a value outside Minimum/Maximum, so the
            // key-up handler pulls it back into range.
            mCallCoverageServiceNumberUpDown.KeyUp += CallCoverageServiceNumberUpDownOnKeyUp;
        }

        public RingGroup DataSource
        {
            // Yields null when the base data source is missing or is not a RingGroup, which is why
            // most helpers below check for null first.
            get { return base.DataSource as RingGroup; }
        }

        public override void LoadState()
        {
            // Held true while controls are bound and configured, and reset in the finally block so
            // an exception during setup cannot leave it set.
            BindingSuspended = true;
            try
            {
                this.ucFailoverMediaServer.Visible = true;
                this.lblFailoverMediaServer.Visible = true;
                //hide members link
                ShowMembersLinkList = false;
                HideDialable();
                HideWorkTimerFields();
                HidePriority();
                mReportingTextBox.Enabled = false;
                ucFailoverMediaServer.ShowClearButtonOnDisabled = true;
                // The failover picker shows a server name looked up by ID from the media server
                // lookup list.
                ucFailoverMediaServer.DisplayMemberFunc =
                    id => jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);

                // Bind the Property values.
                AddBoundControl(new BindingInfo(ucFailoverMediaServer, RingGroup.Properties.FailOverMediaServerRefId.Name, false, true, lblFailoverMediaServer));
                AddBoundControl(new BindingInfo(mCallQueuedTimerTimeControl, RingGroup.Properties.CallQueuedTimer.Name, false, true));
                AddBoundControl(new BindingInfo(mCallRingingTimerTimeControl, RingGroup.Properties.CallRingingTimer.Name, false, true));
                AddBoundControl(new BindingInfo(mCascadeRingTimerTimeControl, RingGroup.Properties.CascadeRingTimer.Name, false, true, lblCascadeRingTimer));
                AddBoundControl(new BindingInfo(tbOverflowPoint, RingGroup.Properties.OverflowPoint));
                AddBoundControl(new BindingInfo(mCallCoverageServiceNumberUpDown, RingGroup.Properties.CallCoverageServiceNumber));
                AddBoundControl(new BindingInfo(cboCOS, RingGroup.Properties.CosRefID.Name, false, true));
                AddBoundControl(new BindingInfo(cboRingAlgorithm, RingGroup.Properties.RingAlgorithm.Name, false, true));

                tabPageMembership.TabVisible = true;
                mReportingTextBox.Enabled = false;
                // ValueMember and DisplayMember are set before ChangeUIBasedOnMediaServerSelection
                // assigns the COS list, so the combo binds by ID and shows DisplayName from the
                // start.
                cboCOS.ValueMember = "ID";
                cboCOS.DisplayMember = "DisplayName";

                // other control setup
                base.LoadState();
                SetTabVisbility(mRoutingTabPage, false);
                SetTabVisbility(mAgentWorkflowTab, false);
                     mAgentAutoAnswerCheckBox.Visible = mAgentAutoAnswerLabel.Visible =  false;
                // The order matters: the COS list must be filled before SetSelectedCos, and the
                // ring algorithm list must exist before SetSelectedRingAlgorithm can match a value
                // against its "Key" member.
                ChangeUIBasedOnMediaServerSelection();
                SetSelectedCos();
                SetRingAlgorithmDataSource();
                ChangeUIBasedOnRingAlgorithmSelection();
                SetSelectedRingAlgorithm();
            }
            finally
            {
                BindingSuspended = false;
            }

        }

        protected override void InitializeMembershipControlDataSources()
        {
            LoadMemberSource();
        }

        private void LoadMemberSource()
        {
            QueueMemberCollection qmc = null;
            // Each collection's filters and sort order are cleared and reapplied, so a reload
            // always pages the data in the configured column order.
            IEntityMembership membership = DataSource;
            if (membership != null)
            {
                membership.Members.ClearWhere().ClearOrderBy();
                membership.NonMembers.ClearWhere().ClearOrderBy();
                membership.Members.OrderBy(ColumnSortOrderByColumnsForMembers);
                membership.NonMembers.OrderBy(ColumnSortOrderByColumnsForNonMembers);
                // A new ring group has no stored members, so only the non-members page is loaded
                // for it.
                if (!DataSource.IsNew)
                {
                    membership.LoadMembers(mCurrentPageMember, App.Options.PageSize);
                }
                membership.LoadNonMembers(mCurrentPageNonMember, App.Options.PageSize);
                qmc = membership.Members as QueueMemberCollection;
            }

            if (qmc != null)
            {
                // UpdateMemberTimes runs with list-change notifications turned off, and the
                // earlier setting is put back in the finally block even if the update throws.
                var oldRaiseListChangedEvents = qmc.RaiseListChangedEvents;
                try
                {
                    qmc.RaiseListChangedEvents = false;
                    qmc.UpdateMemberTimes(null, null);
                }
                finally
                {
                    qmc.RaiseListChangedEvents = oldRaiseListChangedEvents;
                }
            }
        }

        protected override void AfterMemberLoadComplete()
        {
            LoadMembershipTab();
        }

        private void LoadMembershipTab()
        {
            // Setting these to null because the cause unwanted events to get
            // triggered when data set is changed after this.
            dualGridMembershipControl.GridMembers.Grid.DataSource = null;
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

            mMembersLabel.Visible = false;
            // Save the current sort column (if any)
            List<SortColumnDescriptor> savedSortColumns = new List<SortColumnDescriptor>();
            // Only the non-members grid's sort is kept; its columns are cloned so the copies
            // survive the Clear below and can be added back after the grids are repopulated.
            if (dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                savedSortColumns.AddRange(dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Cast<SortColumnDescriptor>().Select(scd => scd.Clone()));
            }

            // Clear any current sorting because we are loading/sorting within the 
            // query manager.
            dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Clear();

            PopulateMembershipControlGrids();
            dualGridMembershipControl.UpdateButtonStates();
            // restore sorting (if needed)
            if (savedSortColumns.Count > 0)
            {
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.AddRange(savedSortColumns.ToArray());
            }
        }

        /// <summary>
        /// Binds both grids to the data object's collections, sets up paging, then applies the
        /// column layout for this page's category.
        /// </summary>
        protected virtual void PopulateMembershipControlGrids()
        {
            IEntityCollection membersCollection = null;
            IEntityCollection nonMembersCollection = null;
            IEntityMembership membershipEntity = DataSource;
            if (membershipEntity != null)
            {
                membersCollection = membershipEntity.Members;
                nonMembersCollection = membershipEntity.NonMembers;
                dualGridMembershipControl.GridMembers.Grid.DataSource = membershipEntity.Members;
                dualGridMembershipControl.GridNonMembers.Grid.DataSource = membershipEntity.NonMembers;

                // When called off the UI thread, paging setup is posted with BeginInvoke and runs
                // later, while the grid data sources are already assigned on the calling thread;
                // the collections are captured in locals for the delegate.
                if (dualGridMembershipControl.InvokeRequired)
                {
                    // When called from another thread, the paging controls are set up on the UI
                    // thread at the current page.
                    BeginInvoke((MethodInvoker)delegate
                    {
                        // Paging receives the current page, the number of rows loaded, the page
                        // size and the total record count, so a total of 120 with a page size of
                        // 50 is shown over three pages.
                        dualGridMembershipControl.MembersPagingControl.Initialize(mCurrentPageMember, membersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfMemberRecords());
                        dualGridMembershipControl.NonMembersPagingControl.Initialize(mCurrentPageNonMember, nonMembersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfNonMemberRecords());
                    });
                }
                else
                {
                    dualGridMembershipControl.MembersPagingControl.Initialize(mCurrentPageMember, membersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfMemberRecords());
                    dualGridMembershipControl.NonMembersPagingControl.Initialize(mCurrentPageNonMember, nonMembersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfNonMemberRecords());
                }
                DisplayColumns(App.GetCategoryForContainer(DataSourceContainer).ID);
            }
        }

        /// <summary>
        /// Applies the saved grid layout for the category with the given ID; nothing changes when
        /// no category view is stored for it.
        /// </summary>
        private void DisplayColumns(Guid id)
        {
            var sizeHelper = new GridColSizeHelper();
            CategoryView catView = App.Options.GetCategoryView(id);
            if (catView != null)
            {
                Grids grids = App.Options.GetPropertyPageGrids(catView);
                foreach (GridView gridView in grids)
                {
                    // A grid view whose ID equals MEMBER_GRID configures the members grid, and any
                    // other ID configures the non-members grid.
                    var gfl = (gridView.ID == DataGroupPageBase.MEMBER_GRID) ? dualGridMembershipControl.GridMembers : dualGridMembershipControl.GridNonMembers;

                    sizeHelper.WireGrid(gfl.Grid);
                    var cols = gridView.ColumnInfos;
                    cols.Sort((info1, info2) => info1.ColumnIndex.CompareTo(info2.ColumnIndex));

                    gfl.Grid.TableDescriptor.VisibleColumns.Clear();
                    foreach (ColumnInfo info in gridView.ColumnInfos)
                    {
                        // Columns flagged read-only are locked at both the column and the
                        // record-cell level; a mapping name with no matching column is skipped.
                        if (info.ReadOnly)
                        {
                            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor colDesc = gfl.Grid.TableDescriptor.Columns[info.MappingName];
                            if (colDesc != null)
                            {
                                colDesc.ReadOnly = true;
                                colDesc.Appearance.AnyRecordFieldCell.ReadOnly = true;
                            }
                        }
                    }

                    // Visible columns are added in the stored order, and a name that is already
                    // present is not added a second time.
                    foreach (string col in gridView.VisibleColumns)
                    {
                        if (!gfl.Grid.TableDescriptor.VisibleColumns.Contains(col))
                        {
                            gfl.Grid.TableDescriptor.VisibleColumns.Add(col);
                        }
                    }
                    // Set the column widths
                    sizeHelper.DisplayColumnWidths(cols, false, App.Options.DisplayLayout);

                    // Set gid View Default Row Height
                    if (gridView.RowHeight != 0)
                        gfl.Grid.TableModel.RowHeights[1] = gridView.RowHeight;

                    // The size helper is wired to one grid at a time, so it is unwired before the
                    // loop moves on to the other grid.
                    sizeHelper.UnwireGrid();
                }
            }
        }

        /// <summary>
        /// The failover picker's handlers are attached and detached together with the base class
        /// handlers, so they follow the page's hook and unhook cycle.
        /// </summary>
        protected override void hookEvents()
        {
            ucFailoverMediaServer.LaunchSelectionDialog += ucFailoverMediaServer_LaunchSelectionDialog;
            ucFailoverMediaServer.ClearButtonClicked += UcFailoverMediaServerOnClearButtonClicked;
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            ucFailoverMediaServer.LaunchSelectionDialog -= ucFailoverMediaServer_LaunchSelectionDialog;
            ucFailoverMediaServer.ClearButtonClicked -= UcFailoverMediaServerOnClearButtonClicked;
            base.unhookEvents();
        }

        protected override void OnDataSourceChanged(object aSender, ContainerDataSourceChangedEventArgs aArgs)
        {
            // A change to the media server name or to the failover server refreshes the COS list
            // and picker buttons; a change to the media server ID reloads the membership grid; a
            // change to the ring algorithm toggles the cascade timer.
            if (aArgs.ChangedPropertyName == RingGroup.Properties.MediaServerName.Name)
            {
                ChangeUIBasedOnMediaServerSelection();
            }
            else if (aArgs.ChangedPropertyName == RingGroup.Properties.MediaServerRefId.Name)
            {
                ReloadMembershipGrid();
            }
            else if (aArgs.ChangedPropertyName == RingGroup.Properties.RingAlgorithm.Name)
            {
                ChangeUIBasedOnRingAlgorithmSelection();
            }
            else if (aArgs.ChangedPropertyName == RingGroup.Properties.FailOverMediaServerRefId.Name)
            {
                ChangeUIBasedOnMediaServerSelection();
            }
            // Runs after every property change, whatever its name, so the combo stays in step with
            // the data object's ring algorithm.
            SetSelectedRingAlgorithm();
            base.OnDataSourceChanged(aSender, aArgs);
        }

        private void ChangeUIBasedOnRingAlgorithmSelection()
        {
            if (DataSource != null)
            {
                // Both Cascade and RingAll show the cascade ring timer and its label; every other
                // algorithm hides them.
                var isCascadeRingAlgorigthm = (DataSource.RingAlgorithm == RingAlgorithm.Cascade ||
                                               (DataSource.RingAlgorithm == RingAlgorithm.RingAll));

                mCascadeRingTimerTimeControl.Visible = isCascadeRingAlgorigthm;
                lblCascadeRingTimer.Visible = isCascadeRingAlgorigthm;
            }
        }

        private void ChangeUIBasedOnMediaServerSelection()
        {
            if (DataSource != null)
            {
                // The COS list depends on the primary media server, and the combo is disabled
                // while no server is set; it then holds only the blank entry.
                cboCOS.DataSource = GetCosCollection(DataSource.MediaServerRefId);
                cboCOS.Enabled = (DataSource.MediaServerRefId != Guid.Empty);
                SetSelectedCos();
                // Exactly one of the launch and clear buttons is shown: launch when no failover
                // server is set, clear once one is.
                ucFailoverMediaServer.ShowLaunchButton = DataSource.FailOverMediaServerRefId == Guid.Empty;
                ucFailoverMediaServer.ShowClearButton = DataSource.FailOverMediaServerRefId != Guid.Empty;
                // After reloading members from the data object, the membership tab is rebuilt to
                // show them.
                DataSource.LoadMembers();
                AfterMemberLoadComplete();
            }
        }

        private void ucFailoverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The browse dialog opens on the current failover server and lists voice media servers
            // only; a null result (nothing chosen) leaves the value unchanged.
            MediaServerBase ms =
                BrowseEntityUtil.ShowBrowseDialogFor(MediaServerBase.GetByID(DataSource.FailOverMediaServerRefId),
                    BrowseEntityUtil.MediaServerFilterType.VoiceOnly);

            if (ms != null)
                ucFailoverMediaServer.Value = ms.ID;
        }

        private void UcFailoverMediaServerOnClearButtonClicked(object sender, EventArgs eventArgs)
        {
            // Clearing writes Guid.Empty straight to the data object, which is the same value the
            // button logic above treats as no failover server.
            DataSource.FailOverMediaServerRefId = Guid.Empty;
        }

        /// <summary>
        /// For example, a server with three COS entries gives a list of four with the blank entry
        /// first, and Guid.Empty gives a list holding only the blank entry.
        /// </summary>
        private static COSCollection GetCosCollection(Guid msID)
        {
            var cosList = new COSCollection();
            if (msID != Guid.Empty)
            {
                cosList = cosList.GetAllCOSForMediaServer(msID).Load();
            }
            // The blank COS at index 0 lets the combo offer a "none" choice and gives it something
            // to show when no media server is set.
            cosList.Insert(0, Entity<COS>.New(Guid.Empty));
            return cosList;
        }

        private void SetSelectedCos()
        {
            if (DataSource != null)
            {
                // A new ring group gets the first listed COS marked as the ring group default;
                // when none is marked, the current selection is left as it is.
                if (DataSource.IsNew)
                {
                    var defaultCos = (from COS aCos in cboCOS.Items where aCos.DefaultType == CosDefaultType.RingGroup select aCos).FirstOrDefault();
                    if (defaultCos != null)
                    {
                        cboCOS.SelectedItem = defaultCos;
                        return;
                    }
                }
                else
                {
                    // An existing ring group selects the COS returned by the data object.
                    cboCOS.SelectedItem = DataSource.GetCos();
                }
            }
        }

        private void SetRingAlgorithmDataSource()
        {
            // One key/display pair is built per RingAlgorithm enum value, in Enum.GetValues order,
            // with the display text taken from the resource-based enum converter.
            var ringAlgorithmList = ((IEnumerable<RingAlgorithm>)Enum.GetValues(typeof(RingAlgorithm))).ToList()
                .Select(
                    ringAlgorithm =>
                        new KeyValuePair<RingAlgorithm, string>(ringAlgorithm, ResourceEnumConverter.ConvertToString(ringAlgorithm))).ToList();
           
            cboRingAlgorithm.DataSource = ringAlgorithmList;
            cboRingAlgorithm.DisplayMember = "Value";
            cboRingAlgorithm.ValueMember = "Key";
        }

        private void SetSelectedRingAlgorithm()
        {
            if (DataSource != null)
            {
                // SelectedValue matches against the "Key" member, so this works only after
                // SetRingAlgorithmDataSource has bound the list.
                cboRingAlgorithm.SelectedValue = DataSource.RingAlgorithm;
            }
        }

        private void CallCoverageServiceNumberUpDownOnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            // For example, a typed value below the RingGroup minimum is set to that minimum, and
            // one above the maximum is set to the maximum.
            if (mCallCoverageServiceNumberUpDown.Value < RingGroup.cCallCoverageServiceNumberMinValue)
            {
                mCallCoverageServiceNumberUpDown.Value = RingGroup.cCallCoverageServiceNumberMinValue;
            }

            if (mCallCoverageServiceNumberUpDown.Value > RingGroup.cCallCoverageServiceNumberMaxValue)
            {
                mCallCoverageServiceNumberUpDown.Value = RingGroup.cCallCoverageServiceNumberMaxValue;
            }
        }
    }
}
