using System;
using System.Collections.Generic;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using System.ComponentModel;
using YourSiteExplorer.Controls;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Utils;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using System.Linq;
using jaltaRen.Framework.Common.Collections;
using Elderix.Routing.Workflow.Activities.Inqueue;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class QueuePageBase : DataPageBase
    {
        #region helper methods


        /// 
        /// Sets columns basing on user's profile for given gridID
        /// Doesn't set CellType for the grid cells initially
        /// These are done in custom cell models.
        /// 
        /// The grouping filtered list.
        /// The grid ID.
        private void LoadColumns(GroupingFilteredList aGroupingFilteredList, Guid gridID)
        {
            // The category view comes from the category of this page's container, so the
            // membership grid layout follows the user's profile for that category.
            YourSiteExplorer.ObjectModel.Profile.CategoryView categoryView = App.Options.GetCategoryView(App.GetCategoryForContainer(this.DataSourceContainer).ID);
            YourSiteExplorer.ObjectModel.Profile.GridView gridView = App.Options.GetPropertyPageMembershipGrid(categoryView, gridID);

            var columnInfo = gridView.ColumnInfos;

            // TimeToGroup, OverflowTime columns are not used for Ring Group
            if (DataSource is jaltaRen.Configuration.BusinessObjects.MediaEntities.RingGroup)
            {
                // Ring groups get a filtered copy of the column list, so the profile's own
                // ColumnInfos keep the OverflowTime and TimeToGroup entries.
                columnInfo = columnInfo
                .Where(item => !item.MappingName.Equals("OverflowTime") && !item.MappingName.Equals("TimeToGroup"))
                .ToList();
            }

            foreach (var columnFromColumnsInfo in columnInfo.OrderBy(info => info.ColumnIndex))
            {
                // Columns are added in ColumnIndex order. A blank DisplayName falls back to
                // the MappingName, which is then also used as the resource key for the header
                // text.
                SetColumnDescriptor(aGroupingFilteredList, columnFromColumnsInfo.MappingName, columnFromColumnsInfo.MappingName, string.IsNullOrEmpty(columnFromColumnsInfo.DisplayName) ? columnFromColumnsInfo.MappingName : columnFromColumnsInfo.DisplayName, columnFromColumnsInfo.CellViewer);
            }

            // Rows get no per-record check boxes, so selection for moving members relies on the
            // grid's row selection.
            aGroupingFilteredList.ShowCheckBoxesForEachRecord = false;
            // This sorts the profile's ColumnInfos list by ColumnIndex, matching the order in
            // which the descriptors above were added.
            gridView.ColumnInfos.Sort(new Comparison<YourSiteExplorer.ObjectModel.Profile.ColumnInfo>((info1, info2) =>
                info1.ColumnIndex.CompareTo(info2.ColumnIndex)));

            // Cell types are set up here, after all column descriptors exist, because the
            // descriptors leave CellType unset unless a CellViewer is given.
            InitializeCustomCellModels();
        }

        /// 
        /// Adds a look up browse button cell to both members and non-members grids
        /// 
        /// The name of the column.
        /// The display name of the column.
        /// The BrowseEntityCollectionDialogTitle.
        ///
        private void AddLookupBrowseButtonCellToBothMembershipGrids<T, C>(string columnMappingName, string cellTypeName
            , string boundPropertyName, BrowseEntityCollectionDialogInfo info)
            where T : EntityCollection<T, C>, new()
            where C : Entity<C>
        {
            // Each grid gets its own LookupBrowseButtonCellModel, because a cell model is bound to
            // one grid's TableModel.
            this.AddLookupBrowseButtonCellToMembersGrid(columnMappingName, cellTypeName
                , new LookupBrowseButtonCellModel<T, C>(this.dualGridMembershipControl.GridMembers.Grid.TableModel, LookupManagerEx.GetLookupValueList<T>, boundPropertyName), info);

            this.AddLookupBrowseButtonCellToNonMembersGrid(columnMappingName, cellTypeName
                , new LookupBrowseButtonCellModel<T, C>(this.dualGridMembershipControl.GridNonMembers.Grid.TableModel, LookupManagerEx.GetLookupValueList<T>, boundPropertyName), info);
        }

        /// 
        /// Adds a look up browse button cell to members grid.
        /// 
        /// The name of the column.
        /// The display name of the column.
        /// The BrowseEntityCollectionDialogTitle.
        /// 
        private void AddLookupBrowseButtonCellToMembersGrid(string columnMappingName, string cellTypeName
            , ButtonEditCellModel cellModel, BrowseEntityCollectionDialogInfo info)
        {
            AddLookupBrowseButtonCell(this.dualGridMembershipControl.GridMembers.Grid, columnMappingName, cellTypeName, cellModel, info);
        }

        /// 
        /// Adds a look up browse button cell to non members grid.
        /// 
        /// The name of the column.
        /// The display name of the column.
        /// The BrowseEntityCollectionDialogTitle.
        /// 
        private void AddLookupBrowseButtonCellToNonMembersGrid(string columnMappingName, string cellTypeName
            , ButtonEditCellModel cellModel, BrowseEntityCollectionDialogInfo info)
        {
            AddLookupBrowseButtonCell(this.dualGridMembershipControl.GridNonMembers.Grid, columnMappingName, cellTypeName, cellModel, info);
        }

        /// 
        /// Adds a look up browse button cell to a given grid.
        /// Also adds BrowseEntityCollectionDialog to the grid
        /// 
        /// The grid.
        /// The name of the column.
        /// The display name of the column.
        /// The BrowseEntityCollectionDialogTitle.
        /// 
        private static void AddLookupBrowseButtonCell(GridGroupingControl grid
            , string columnMappingName, string cellTypeName
            , ButtonEditCellModel cellModel, BrowseEntityCollectionDialogInfo info)
        {
            GridHelper.InitializeLookupBrowseButtonCell(grid, columnMappingName, cellTypeName, cellModel, info);

            // A static handler is attached to each cell model. Calling this twice with the same
            // model would attach it twice and open the dialog twice.
            cellModel.GridButtonClick += OnBrowseButtonCellButtonClicked;

        }

        /// 
        /// Raises the browse button cell button clicked event.
        /// 
        /// The sender.
        /// The GridButtonClickedEventArgs instance containing the event data.
        private static void OnBrowseButtonCellButtonClicked(object sender, ButtonEditCellClickedEventArgs e)
        {
            // A click with no browse dialog attached does nothing.
            if (e.BrowseDialog != null)
            {
                // The dialog is modal and owned by the main form, not by this page.
                e.BrowseDialog.ShowDialog(App.ApplicationContext.MainForm);
            }
        }

        /// 
        /// This sets the column's mapping name and header text.
        /// Also sets width and ellipsis trimming.
        /// Add column descriptor and button cell to the groupingFilteredGrid.
        /// 
        /// The group list.
        /// Name of the column.
        /// The display name to use for the column header text.
        private static void SetColumnDescriptor(GroupingFilteredList aGroupList, string fieldName, string columnName, string displayName, string cellViewer)
        {
            // A column name that already exists is skipped, so repeated loads don't add duplicate
            // columns.
            if (!aGroupList.Grid.TableDescriptor.Columns.Contains(columnName))
            {
                GridColumnDescriptor colTemplate = new GridColumnDescriptor
                {
                    MappingName = fieldName,
                    Name = columnName,
                    HeaderText = Properties.Resources.ResourceManager.GetString(displayName),
                    Width = -1,
                };

                // GetString returns null when the resource key is missing. The header then shows
                // the raw column name, and a warning is logged.
                if (colTemplate.HeaderText == null)
                {
                    colTemplate.HeaderText = columnName;
                    Logger.Log(Level.Warning, "DataGroupPageBase - setColumnDescriptor: Missing column header resource string for column {0}", displayName);
                }

                colTemplate.Appearance.AnyRecordFieldCell.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

                // The index is the current column count, so each new column is appended after the
                // existing ones.
                var index = aGroupList.Grid.TableDescriptor.Columns.Count;

                // Only plain-text columns, those without a CellViewer, are offered for filtering.
                // Columns with a custom viewer get that cell type instead.
                if (string.IsNullOrEmpty(cellViewer))
                {
                    aGroupList.GridColumnDescriptorsToFilterOn.Add(colTemplate);
                }
                else
                {
                    colTemplate.Appearance.AnyRecordFieldCell.CellType = cellViewer;
                }

                aGroupList.Grid.TableDescriptor.Columns.Insert(index, colTemplate);
            }
        }
        #endregion

        #region search events
        //Handle reset of query attributes when the user hits the reset button
        private void GridNonMembers_SearchReset(object sender, EventArgs e)
        {
            // Reloading of the associated entities must be done when the user clicks the reset button
            PerformNonMembersSearchReset();
        }

        //Handle reset of query attributes when the user hits the reset button
        private void GridMembers_SearchReset(object sender, EventArgs e)
        {
            //Reloading of the associated entities must be done when the user clicks the reset button
            PerformMembersSearchReset();
        }

        //Fires when the user hits the search button in the non-Member grid.
        private void GridNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformNonMembersSearch(e);
        }

        //Fires when the user hits the search button in the member grid.
        private void GridMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembersSearch(e);
        }
        #endregion

        #region DualGridMembership control events
        private void GridNonMembers_DragOver(object sender, DragEventArgs e)
        {
            // Drag feedback is given only while the page is editable. Otherwise the effect is left
            // at its default.
            if (App.SaveButtonEnabled)
            {
                AccessibleGridGroupingControl gridFrom = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;

                // Dropping onto the grid the drag started from is refused unless the control
                // allows source and destination to be the same.
                if ((gridFrom == sender))
                {
                    if (!this.dualGridMembershipControl.AllowDragDropSourceToEqualDestination)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    // Move is shown only when the drag source offers Move among its allowed
                    // effects.
                    if ((e.AllowedEffect != DragDropEffects.None) && ((e.AllowedEffect & DragDropEffects.Move) != DragDropEffects.None))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        private void GridMembers_DragOver(object sender, DragEventArgs e)
        {
            if (App.SaveButtonEnabled)
            {
                AccessibleGridGroupingControl gridFrom = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;

                if ((gridFrom == sender))
                {
                    if (!this.dualGridMembershipControl.AllowDragDropSourceToEqualDestination)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    if ((e.AllowedEffect != DragDropEffects.None) && ((e.AllowedEffect & DragDropEffects.Move) != DragDropEffects.None))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        /// 
        /// Gridses the non members_ drag drop.
        /// 
        /// The sender.
        /// The e.
        private void GridNonMembers_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are ignored while the page is not editable, matching the DragOver checks.
            if (App.SaveButtonEnabled)
            {
                // The dragged rows arrive as a List<object>. Any other payload, or an empty list,
                // is ignored.
                List<object> listOfData = e.Data.GetData(typeof(List<object>)) as List<object>;

                if (!CollectionUtil.IsNullOrEmpty(listOfData))
                {
                    // A drop on the non-members grid removes the rows from the group, the same
                    // path the remove button takes.
                    dualGridMembershipControl_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(
                    listOfData,
                    dualGridMembershipControl.GridMembers.Grid,
                    dualGridMembershipControl.GridNonMembers.Grid));
                }
            }
        }

        /// 
        /// Gridses the members_ drag drop.
        /// 
        /// The sender.
        /// The e.
        private void GridMembers_DragDrop(object sender, DragEventArgs e)
        {
            if (App.SaveButtonEnabled)
            {
                List<object> listOfData = e.Data.GetData(typeof(List<object>)) as List<object>;

                if (!CollectionUtil.IsNullOrEmpty(listOfData))
                {
                    // A drop on the members grid adds the rows to the group, with the non-members
                    // grid as the source.
                    dualGridMembershipControl_AddingToSelectedList(this, new GridItemsChangedEventArgs(
                        listOfData,
                        dualGridMembershipControl.GridNonMembers.Grid,
                        dualGridMembershipControl.GridMembers.Grid));
                }
            }
        }
        #endregion
        #region DualGridMembership control eventshandling

        /// 
        /// Handles the AddingToSelectedList event of the dualGridMembershipControl control.
        /// 
        /// The source of the event.
        /// The DualGridMembershipControl.GridItemsChangedEventArgs instance containing the event data.
        private void dualGridMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                // Items that are not IEntity become null entries in the list and still count
                // toward ids.Count.
                List<IEntity> ids = ((List<object>)e.Items).Select(anObject => anObject as IEntity).ToList();

                DialogResult result = DialogResult.None;
                // A selection exactly one page in size is taken as "everything on the page". The
                // user is then asked whether to add every non-member, including those on other
                // pages.
                if (ids.Count == App.Options.PageSize)
                {
                    result = MessageBox.Show(Properties.Resources.QuestionAddAllToGroup, Properties.Resources.QuestionAddAllToGroupHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                // Both grids are frozen while membership and paging change, and the finally block
                // always unfreezes them, even on error.
                dualGridMembershipControl.GridMembers.Grid.BeginUpdate();
                dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();

                var membership = DataSource as IEntityMembership;

                if (result == DialogResult.Yes)
                {
                    membership.AddAllToGroup();

                    // After the table adapter goes through all non-member records, we get a recordset
                    // with TotalNumberOfRecords still intact, but HasMorePages and HasPrevPage both set to FALSE. 
                    // Perhaps the last records is being read, and this information is either incorrect, or simply then best 
                    // possible guess. So just clear out the value of TotalNumberOfRecords to zero, to reflect that we now have
                    // no records in the NonMembers collection.
                    this.DataSource.NonMembers.TotalNumberOfRecords = 0;
                }
                else
                {
                    membership.AddToGroup(ids.ToArray());
                    // The non-member total is lowered by the number added. For example, 120
                    // non-members with 5 added leaves 115, without another count query.
                    AdjustNonMembersTotalNumberOfRecordsBy(-ids.Count);
                }

                // With no active search, sort and filter are cleared so the reload below returns
                // the plain non-member list.
                if (!dualGridMembershipControl.GridNonMembers.IsSearchActive())
                {
                    membership.NonMembers.ClearOrderBy().ClearWhere();
                }

                // Both pages are reloaded at their current page numbers, so the rows just moved
                // show up in their new grid.
                membership.LoadMembers(mCurrentPageMember, App.Options.PageSize);
                membership.LoadNonMembers(mCurrentPageNonMember, App.Options.PageSize);

                // If adding emptied the current non-member page, the next page is loaded so the
                // grid does not show an empty page while more records exist.
                if (membership.NonMembers.Count == 0)
                {
                    LoadNonMembersNextPage();
                }


                // Paging controls are re-initialised with the reloaded counts, keeping the current
                // page index. Members use a fresh total, and non-members use the adjusted
                // TotalNumberOfRecords.
                this.dualGridMembershipControl.MembersPagingControl.Initialize(this.dualGridMembershipControl.MembersPagingControl.CurrentPageIndex, membership.Members.Count, membership.GetTotalNumberOfMemberRecords(), membership.Members.HasMorePages);
                this.dualGridMembershipControl.NonMembersPagingControl.Initialize(this.dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex, membership.NonMembers.Count, membership.NonMembers.TotalNumberOfRecords, membership.NonMembers.HasMorePages);

                // An active search is run again so its filter applies to the reloaded rows.
                if (dualGridMembershipControl.GridNonMembers.IsSearchActive())
                {
                    dualGridMembershipControl.GridNonMembers.ExecuteSearch();
                }

                if (dualGridMembershipControl.GridMembers.IsSearchActive())
                {
                    dualGridMembershipControl.GridMembers.ExecuteSearch();
                }

                // This runs last, after both lists and searches are up to date.
                UpdateMembersListFromMembers(false);

            }
            catch (Exception exception)
            {
                Logger.Log(Level.Warning, "Error during add to group. {0}", exception);
                // Any failure is logged and shown to the user rather than passed up to the event
                // source.
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + exception.Message, Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridMembers.Grid.Refresh();

                dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }

        /// 
        /// Handles the RemovingFromSelectedList event of the dualGridMembershipControl control.
        /// 
        /// The source of the event.
        /// The DualGridMembershipControl.GridItemsChangedEventArgs instance containing the event data.
        private void dualGridMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {

            // Non-IEntity items become null entries in the array passed on.
            IEntity[] entities = ((List<object>)e.Items).Select(anObject => anObject as IEntity).ToArray();

            removeMembers(entities);
        }

        private void removeMembers(IEntity[] entities)
        {
            try
            {
                DialogResult result = DialogResult.None;
                // As with adding, a selection the size of one page triggers the "remove all"
                // question.
                if (entities.Length == App.Options.PageSize)
                {
                    result = MessageBox.Show(Properties.Resources.QuestionRemoveAllFromGroup, Properties.Resources.QuestionRemoveAllFromGroupHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                dualGridMembershipControl.GridMembers.Grid.BeginUpdate();
                dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();

                var membership = DataSource as IEntityMembership;

                if (result == DialogResult.Yes)
                {
                    // The member total is read before RemoveAllFromGroup, because afterwards it
                    // would no longer reflect the members being moved. Those members are added to
                    // the non-member count.
                    AdjustNonMembersTotalNumberOfRecordsBy(((IEntityMembership)DataSource).GetTotalNumberOfMemberRecords());
                    // Paging state is reset before everything is removed, since the member pages
                    // it tracks are about to disappear.
                    membership.PagingStateHelper.ResetState();
                    membership.RemoveAllFromGroup();
                }
                else
                {
                    membership.RemoveFromGroup(entities);
                    // The non-member total goes up by the number removed. For example, 40 plus 3
                    // removed gives 43.
                    AdjustNonMembersTotalNumberOfRecordsBy(entities.Count());
                }

                if (!dualGridMembershipControl.GridNonMembers.IsSearchActive())
                {
                    membership.NonMembers.ClearOrderBy().ClearWhere();
                }

                // If removal emptied the current member page, the next page is loaded. Unlike the
                // add path, the pages are not reloaded here first.
                if (membership.Members.Count == 0)
                {
                    LoadMembersNextPage();
                }

                this.dualGridMembershipControl.MembersPagingControl.Initialize(this.dualGridMembershipControl.MembersPagingControl.CurrentPageIndex, membership.Members.Count, membership.GetTotalNumberOfMemberRecords(), membership.Members.HasMorePages);
                this.dualGridMembershipControl.NonMembersPagingControl.Initialize(this.dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex, membership.NonMembers.Count, membership.NonMembers.TotalNumberOfRecords, membership.NonMembers.HasMorePages);

                if (dualGridMembershipControl.GridNonMembers.IsSearchActive())
                {
                    dualGridMembershipControl.GridNonMembers.ExecuteSearch();
                }

                if (dualGridMembershipControl.GridMembers.IsSearchActive())
                {
                    dualGridMembershipControl.GridMembers.ExecuteSearch();
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Warning, "Error during add to group {0}", exception);
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + exception.Message, Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Here the grids are reinitialised before EndUpdate, the reverse of the add path's
                // order.
                dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
                this.dualGridMembershipControl.GridMembers.Grid.Refresh();

                dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }
        #endregion
        #region paging events
        /// 
        /// Handles the Navigation event of the nonMembersPagingControl control.
        /// 
        /// The source of the event.
        /// The  instance containing the event data.
        private void NonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            PerformNonMembersPageNavigation(e);
        }

        ///
        /// Handles the Navigation event of the membersPagingControl control.
        ///
        ///
        /// The  instance containing the event data.
        ///
        private void MembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            PerformMembersPageNavigation(e);
        }
        #endregion

        #region Routing
        private Callflow SetupCallflow(Callflow callflow, Guid guid, WorkflowType workflowType, bool generateNewWorkflow)
        {
            // Without a media server, routing cannot be set up. The General tab is shown,
            // validation runs to surface the problem, and null is returned.
            if (DataSource.MediaServerRefId.Equals(Guid.Empty))
            {
                tabControlAdv.SelectedTab = mGeneralTab;
                DataSource.Validate();
            }
            else if (DataSource != null && DataSource.IsActive)
            {
                // queue load case (this.routingControl.LoadData called on main-thread)
                if ((object)callflow != null && guid == Guid.Empty && !generateNewWorkflow)
                {
                    mRoutingInitialized = false;
                }

                // Queue copy case or datasource with callflow set to empty
                else if (((callflow == null) || (guid == Guid.Empty)) && generateNewWorkflow)
                {
                    Callflow temp = AddNewWorkflow(workflowType);

                    if (temp != null)
                    {
                        // Validation stays off for in-queue and Zone workflows and is on for all
                        // other types.
                        temp.EnableValidationRule = !WorkflowTypeHelper.IsInqueueType(workflowType) &&
                                                    !(workflowType == WorkflowType.Zone);
                    }

                    return temp;
                }
                else
                {
                    if (callflow != null)
                    {
                        // The connect-to-caller count is seeded from the loaded callflow.
                        // WorkflowManager_ModelChanged then keeps it up to date incrementally.
                        mConnectToCallerActivities = callflow.GetNumberOfConnectToCallerActivities();

                        return callflow;
                    }
                }

            }
            // Inactive queues, and the load case above, give no callflow.
            return null;
        }

        private void UpdateQueueMembersByWorkflow()
        {
            // Members and overflow times are taken from the workflow only when its validation rule
            // is enabled.
            if (DataSource.InqueueRoutingWorkflowEntity.EnableValidationRule)
            {
                var list = DataSource.InqueueRoutingWorkflowEntity.GetAgentGroupMembersOrder();

                //Update Queue Agents
                DataSource.UpdateQueueAgentGroupMemberAndPositions(list);

                //Update intervals
                var members = DataSource.Members;
                var intvals = DataSource.InqueueRoutingWorkflowEntity.GetAgentGroupIntervalTime();
                // Interval times are copied by position only when there is one per member. If the
                // counts differ, existing OverflowTime values are left unchanged.
                if (intvals.Count == members.Count)
                {
                    for (int i = 0; i < members.Count; i++)
                    {
                        members[i].OverflowTime = intvals[i];
                    }
                }
            }

            dualGridMembershipControl.GridMembers.Refresh();
        }

        private void WorkflowManager_ModelChanged(object sender, WorkflowModelChangedArgs e)
        {
            if (DataSource != null)
            {
                // Inqueue Routing Workflow activities changed
                if (e.AppliesTo(DataSource.FKInQueueRoutingWorkflow))
                {
                    // The page's dirty flag follows the workflow manager's active data source, so
                    // it can become clean again. The entity is marked dirty only when it is dirty.
                    PageIsDirty = App.WorkflowManager.ActiveDataSource.IsDirty;
                    if (this.PageIsDirty)
                    {
                        DataSource.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }

                    // Only added or removed ConnectToCallerActivity items change the counter.
                    // Other changes leave it as it is.
                    if (e.ChangeType == System.Activities.Presentation.Services.ModelChangeType.CollectionItemAdded)
                    {
                        if (e.ValueType == typeof(ConnectToCallerActivity))
                        {
                            mConnectToCallerActivities++;
                        }
                    }
                    else if (e.ChangeType == System.Activities.Presentation.Services.ModelChangeType.CollectionItemRemoved)
                    {
                        if (e.ValueType == typeof(ConnectToCallerActivity))
                        {
                            mConnectToCallerActivities--;
                        }
                    }

                    // The missing-UPIQ-ports warning applies only while at least one
                    // connect-to-caller activity exists.
                    if (mConnectToCallerActivities > 0)
                    {

                        DataSource.InqueueWorkflowNoUpiqPortsWarning = !DataSource.UpiqPortsAvailable();
                    }
                    else
                    {
                        DataSource.InqueueWorkflowNoUpiqPortsWarning = false;
                    }
                }
                // Agent Workflow activities changed
                else
                {
                    // Any change to the agent workflow or the HPiQ workflow makes both the queue
                    // and the page dirty, with no undo back to clean.
                    var changedAgent = AgentWorkflow != null && e.AppliesTo(AgentWorkflow.ID);
                    var changedQueue = e.AppliesTo(DataSource.FKHPiQWorkflow);

                    if (changedAgent)
                    {
                        AgentWorkflow.MarkDirty();
                    }

                    if (changedAgent || changedQueue)
                    {
                        DataSource.MarkDirty();
                        PageIsDirty = true;
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void WorkflowManager_ValidationChanged(object sender, WorkflowValidationChangedArgs e)
        {
            if (DataSource != null)
            {
                // Active Tab is a CHS queue that has a valid inqueue Callflow
                if (e.AppliesTo(DataSource.FKInQueueRoutingWorkflow))
                {
                    // Errors and warnings are recorded only when the workflow's validation rule is
                    // on. Otherwise they are cleared, and validation runs again so the page
                    // reflects them.
                    DataSource.InqueueWorkflowHasErrors = DataSource.InqueueRoutingWorkflowEntity.EnableValidationRule && e.HasErrors;
                    DataSource.InqueueWorkflowHasWarnings = DataSource.InqueueRoutingWorkflowEntity.EnableValidationRule && e.HasWarnings;
                    DataSource.Validate();
                }
            }

            if (AgentWorkflow != null && e.AppliesTo(AgentWorkflow.ID) && DataSource != null)
            {
                // The agent workflow's results are handled separately, so one event can update
                // more than one workflow's flags.
                DataSource.AgentWorkflowHasErrors = DataSource.AgentWorkflow.EnableValidationRule && e.HasErrors;
                DataSource.AgentWorkflowHasWarnings = DataSource.AgentWorkflow.EnableValidationRule && e.HasWarnings;
                DataSource.Validate();
            }

            // Active tab is an Orbit queue that has an valid Media(Service) Callflow
            if (DataSource != null && DataSource.MediaWorkflow != null && e.AppliesTo(DataSource.FKMediaWorkflow))
            {
                // The media workflow is checked for null first, since a queue may have no media
                // workflow.
                DataSource.MediaWorkflowHasErrors = DataSource.MediaWorkflow.EnableValidationRule && e.HasErrors;
                DataSource.MediaWorkflowHasWarnings = DataSource.MediaWorkflow.EnableValidationRule && e.HasWarnings;
                DataSource.Validate();
            }
        }
        #endregion
    }
}
