/*
 * A queue property page that ties the selected queue (DataSource) to the shared workflow designer
 * in App.WorkflowManager, to the member and non-member grids, and to the application's save cycle.
 * Changing tabs loads the agent or in-queue routing workflow into the designer. Leaving those
 * tabs, or disposing the page, clears the designer if it still shows one of this queue's
 * workflows. The setup methods obtain a Callflow through SetupCallflow, write its ID and entity
 * back onto the queue, record validation state and call Activate. Save hooks copy pending UI
 * values into the queue before the base save, and afterwards reload members; SaveState writes the
 * grid layouts back into the user's options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Csla.Core;
using Csla.Validation;
using Microsoft.Win32;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Syncfusion.Grouping;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Profile;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Windows.Forms.Controls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Collections;
using Syncfusion.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    ///     Base class for Basic Queue types using the Intelligent Queue routines
    /// </summary>
    public partial class QueuePageBase : DataPageBase
    {
        /// <summary>
        ///     Fired when the selected tab changes
        /// </summary>
        protected virtual void OnTabControlSelectedIndexChanged(object sender, EventArgs args)
        {
            // The cast assumes the handler is attached to a TabControlAdv; any other sender throws
            // InvalidCastException.
            TabPageAdv selectedTab = ((TabControlAdv)sender).SelectedTab;
            // The agent tab only loads when the queue already has an agent workflow key. With
            // Guid.Empty the routing branch fails too, and control falls through to the final
            // branch, which may clear the designer.
            if(selectedTab != null && selectedTab.Equals(mAgentWorkflowTab) && DataSource != null && DataSource.FKAgentWorkflow != Guid.Empty)
            {
                // Passes the queue's platform type and media server so the designer opens the
                // agent workflow for the right server, hosted in ehAgentWorkflow.
                App.WorkflowManager.Load(AgentWorkflow, AgentWorkflow.Type, GetPlatformType(DataSource), GetMediaServer(DataSource), false, ehAgentWorkflow);
            }
            else if(selectedTab != null && selectedTab.Equals(mRoutingTabPage) && DataSource != null && DataSource.FKInQueueRoutingWorkflow != Guid.Empty)
            {
                // make sure we don't blow away the server info
                if (DataSource.InqueueRoutingWorkflowEntity == null || !DataSource.InqueueRoutingWorkflowEntity.IsDirty)
                {
                    // Refetches by ID only when there is no entity or it is unchanged, so unsaved
                    // designer edits held in a dirty entity are kept rather than replaced by the
                    // stored copy.
                    DataSource.InqueueRoutingWorkflowEntity = Callflow.GetByID(DataSource.FKInQueueRoutingWorkflow);
                }
                // The routing workflow is opened with its own Type and the
                // App.VwmPortCallflowDeviceReadOnlyEnabled flag, in DesignSurfaceHost.
                App.WorkflowManager.Load(DataSource.InqueueRoutingWorkflowEntity, DataSource.InqueueRoutingWorkflowEntity.Type, GetPlatformType(DataSource), GetMediaServer(DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, DesignSurfaceHost);
            }
            else if(DataSource != null)
            {
                // On any other tab the designer is cleared only if it shows one of this queue's
                // three workflows (agent, in-queue routing or media); a workflow belonging to
                // something else stays loaded.
                if (App.WorkflowManager.IsActive(DataSource.FKAgentWorkflow) || App.WorkflowManager.IsActive(DataSource.FKInQueueRoutingWorkflow) || App.WorkflowManager.IsActive(DataSource.FKMediaWorkflow))
                {
                    App.WorkflowManager.Clear();    
                }
            }
        }

        protected override void cleanupBeforeDispose()
        {
            // Each of the three workflow keys is checked separately, so the designer is cleared
            // whenever it holds any of this queue's workflows at disposal.
            if (DataSource != null)
            {
                if (App.WorkflowManager.IsActive(DataSource.FKInQueueRoutingWorkflow))
                {
                    App.WorkflowManager.Clear();
                }
                if (App.WorkflowManager.IsActive(DataSource.FKAgentWorkflow))
                {
                    App.WorkflowManager.Clear();
                }
                if (App.WorkflowManager.IsActive(DataSource.FKMediaWorkflow))
                {
                    App.WorkflowManager.Clear();
                }
            }

            // The tooltip may never have been created, hence the null check.
            if (mEmailSignToolTip != null)
            {
                mEmailSignToolTip.Dispose();
            }
            // Resets the flag that SetupRouting and SetupHPiQ set once a callflow has been
            // attached.
            mRoutingInitialized = false;
            // The spectrum category page is disposed before the base cleanup runs.
            queueSpectrumCategoryPage.Dispose();
            base.cleanupBeforeDispose();
        }

        protected override void hookEvents()
        {
            // When the membership control is absent, none of the grid, paging or drag-drop
            // handlers below are attached.
            if (dualGridMembershipControl != null)
            {
                // Search and reset events are wired per grid, so the members and non-members lists
                // are searched independently.
                dualGridMembershipControl.GridMembers.PerformSearch += GridMembers_PerformSearch;
                dualGridMembershipControl.GridMembers.SearchReset += GridMembers_SearchReset;

                dualGridMembershipControl.GridNonMembers.PerformSearch += GridNonMembers_PerformSearch;
                dualGridMembershipControl.GridNonMembers.SearchReset += GridNonMembers_SearchReset;

                dualGridMembershipControl.GridMembers.Grid.DragDrop += GridMembers_DragDrop;
                dualGridMembershipControl.GridMembers.Grid.DragOver += GridMembers_DragOver;

                dualGridMembershipControl.GridNonMembers.Grid.DragDrop += GridNonMembers_DragDrop;
                dualGridMembershipControl.GridNonMembers.Grid.DragOver += GridNonMembers_DragOver;

                // All three navigation events of a paging control share one handler, which must
                // work out the direction from the control's state.
                dualGridMembershipControl.NonMembersPagingControl.NavigateToFirstPage += NonMembersPagingControl_Navigation;
                dualGridMembershipControl.NonMembersPagingControl.NavigateToNextPage += NonMembersPagingControl_Navigation;
                dualGridMembershipControl.NonMembersPagingControl.NavigateToPrevPage += NonMembersPagingControl_Navigation;

                dualGridMembershipControl.MembersPagingControl.NavigateToFirstPage += MembersPagingControl_Navigation;
                dualGridMembershipControl.MembersPagingControl.NavigateToNextPage += MembersPagingControl_Navigation;
                dualGridMembershipControl.MembersPagingControl.NavigateToPrevPage += MembersPagingControl_Navigation;

                dualGridMembershipControl.AddingToSelectedList += dualGridMembershipControl_AddingToSelectedList;
                dualGridMembershipControl.RemovingFromSelectedList += dualGridMembershipControl_RemovingFromSelectedList;
                // Both grids share one style handler, so it has to distinguish members from
                // non-members by its sender or by the record.
                dualGridMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                dualGridMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                dualGridMembershipControl.GridMembers.Grid.SourceListRecordChanged += GridMembers_SourceListRecordChanged;
                // Sort changes on either grid go through the same Changing/Changed pair.
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += SortedColumns_Changed;
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += SortedColumns_Changed;
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;

                dualGridMembershipControl.MoveSelectedUp += dualGridMembershipControl_MoveSelectedUp;
                dualGridMembershipControl.MoveSelectedDown += dualGridMembershipControl_MoveSelectedDown;
            }

            // These app-wide subscriptions are the ones unhookEvents removes again.
            App.SelectionChanged += App_SelectionChanged;

            eccAgentWorkflow.LaunchAddNewDialog += eccAgentWorkflow_LaunchAddNewDialog;
            eccAgentWorkflow.LaunchSelectionDialog += eccAgentWorkflow_LaunchSelectionDialog;
            eccAgentWorkflow.ClearButtonClicked += OnAgentWorkflowClearButtonClicked;

            App.WorkflowManager.ModelChanged += WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged += WorkflowManager_ValidationChanged;
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            // Detaches only the handlers on application-wide sources. Those sources outlive the
            // page and would otherwise keep it referenced and keep calling it.
            App.SelectionChanged -= App_SelectionChanged;
            App.WorkflowManager.ModelChanged -= WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged -= WorkflowManager_ValidationChanged;
            base.unhookEvents();
        }

        protected void SetupAgentWorkflow()
        {
            // A callflow is created only for queues without an agent workflow; an existing key
            // leaves the queue untouched.
            if (DataSource.FKAgentWorkflow == Guid.Empty)
            {
                // Maps queue type to workflow type. For example, Inbound gives InboundQueue and
                // Eway gives EwayQueue, while any type not listed falls to AgentWorkflow.
                WorkflowType workflowType = DataSource.QueueType == QueueType.Workflow ? WorkflowType.FifoQueue
                                            : DataSource.QueueType == QueueType.Inbound ? WorkflowType.InboundQueue
                                            : DataSource.QueueType == QueueType.VoiceMail ? WorkflowType.VoiceMailQueue
                                            : DataSource.QueueType == QueueType.Eway ? WorkflowType.EwayQueue
                                            : WorkflowType.AgentWorkflow;

                //Only setup Callflow if this is a new queue - Agent Workflows and Callflows were not configurable before, so we will not be able to grab any callflow
                Callflow callflow = SetupCallflow(DataSource.AgentWorkflow, DataSource.FKAgentWorkflow, workflowType, true);

                // A null result from SetupCallflow leaves the key, entity and flags unchanged.
                if (callflow != null)
                {
                    DataSource.FKAgentWorkflow = callflow.ID;
                    DataSource.AgentWorkflow = callflow;
                    // The flags are set only when the callflow's validation rule is enabled. With
                    // it on, one non-warning error and two warnings give HasErrors true and
                    // HasWarnings true; with it off both are false whatever the results.
                    var results = App.WorkflowManager.Validate(callflow.WorkflowData);
                    DataSource.AgentWorkflowHasErrors = DataSource.AgentWorkflow.EnableValidationRule && results.Errors.Any(e => !e.IsWarning);
                    DataSource.AgentWorkflowHasWarnings = DataSource.AgentWorkflow.EnableValidationRule && results.Warnings.Count() != 0;
                    // Refreshes the page so it reflects the new workflow and flags.
                    Activate();
                }
            }
        }

        protected void SetupMediaWorkflow()
        {
            // Unlike the agent workflow, the media workflow is passed to SetupCallflow on every
            // call, whether or not a key already exists.
            Callflow callflow = SetupCallflow(DataSource.MediaWorkflow, DataSource.FKMediaWorkflow, WorkflowType.MediaWorkflow, true);
            if(callflow != null)
            {
                DataSource.FKMediaWorkflow = callflow.ID;
                DataSource.MediaWorkflow = callflow;
                var results = App.WorkflowManager.Validate(callflow.WorkflowData);
                // Same rule as the agent workflow: errors count only when not flagged as warnings,
                // and both flags need EnableValidationRule.
                DataSource.MediaWorkflowHasErrors = DataSource.MediaWorkflow.EnableValidationRule && results.Errors.Any(e => !e.IsWarning);
                DataSource.MediaWorkflowHasWarnings = DataSource.MediaWorkflow.EnableValidationRule && results.Warnings.Count() != 0;
                Activate();
            }
        }

        /// <summary>
        /// generateNewWorkflow is forwarded to SetupCallflow unchanged; callers that pass false ask
        /// for no fresh workflow to be generated.
        /// </summary>
        protected void SetupRouting(WorkflowType workflowType, bool generateNewWorkflow = true)
        {
            Callflow callflow = SetupCallflow(DataSource.InqueueRoutingWorkflowEntity, DataSource.FKInQueueRoutingWorkflow, workflowType, generateNewWorkflow);
            if(callflow != null)
            {
                DataSource.FKInQueueRoutingWorkflow = callflow.ID;
                DataSource.InqueueRoutingWorkflowEntity = callflow;
                // Validation of the routing workflow goes through CheckWorkflowIsValid instead of
                // the inline flag setting used for agent and media workflows.
                CheckWorkflowIsValid();
                Activate();
                // Marks routing as set up; cleanupBeforeDispose resets this flag.
                mRoutingInitialized = true;
            }
        }

        protected void SetupHPiQ()
        {
            // HPiQ setup stores the callflow but records no validation state, and it shares
            // mRoutingInitialized with SetupRouting.
            Callflow callflow = SetupCallflow(DataSource.HPiQWorkflowEntity, DataSource.FKHPiQWorkflow, WorkflowType.HPiQWorkflow, true);
            if (callflow != null)
            {
                DataSource.FKHPiQWorkflow = callflow.ID;
                DataSource.HPiQWorkflowEntity = callflow;
                Activate();
                mRoutingInitialized = true;
            }
        }


        protected override void updateHeader()
        {
            // The header shows the queue type's display text, or "Queue" when no data source is
            // bound.
            base.updateHeader(true, string.Empty, string.Empty, DataSource != null ? EnumUtil.TypeConverterToString(DataSource.QueueType) : "Queue");
        }

        /// <summary>
        /// Empty hook; OnDataSourceChanged calls it when the media server changes, so subclasses
        /// reload server-dependent callflows here.
        /// </summary>
        protected virtual void LoadCallflows()
        {
        }

        protected virtual void SetupBannerText()
        {
            bannerTextProvider1.SetBannerText(mReportingTextBox, new BannerTextInfo { Visible = true, Text = Messages.cBannerTextRealTime });
        }


        protected override void App_SaveCompleted(object sender, SaveCompletedEventArgs e)
        {
            base.App_SaveCompleted(sender, e);
            // The selector state is recomputed after each save, once the base handler has updated
            // the page.
            SetMediaServerSelectorState();
        }

        protected void HideShortAbandon()
        {
            mShortAbandonLabel.Visible = false;
 
            mShortAbandonTimeControl.Visible = false;
        }

        protected void HideDialable()
        {
            mDialableLabel.Visible = false;
            mDialableTextBox.Visible = false;
        }


        protected void HidePriority()
        {
            mPriorityLabel.Visible = false;
            mPriorityUpDown.Visible = false;
        }

        protected void HideWorkTimerFields()
        {
            // A chained assignment hides the labels and editors of all the work-timer options in
            // one statement.
            mEnableWorkTimerLabel.Visible = mEnableWorkTimerCheckBox.Visible = mIncludeWorkTimerInHandingTimeLabel.Visible = mIncludeWorkTimerInHandlingTimerCheckBox.Visible = tmeWorkTimerValue.Visible = mForceClassificationCodeCheckBox.Visible = mForceClassificationLabel.Visible = mCancelWorktimerCheckBox.Visible = mCancelWorkTimeLabel.Visible = false;
        }

        protected void ShowReseizeTimerFields()
        {
            lblReseizeTimer.Visible = chkReseizeTimer.Visible = tmeReseizeTimerValue.Visible = true;
        }

        protected override void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
        {
            base.InformationBarMessageLinkClicked(sender, e);
            
            // The information bar's Tag carries the broken rule whose link was clicked; the link
            // acts as a quick fix for the two rules handled here.
            BrokenRule rule = informationBarControl.Tag as BrokenRule;
            if (rule != null)
            {
                if (rule.Property == QueueBase.Properties.IsActive.Name)
                {
                    // Activating the queue also re-enables the form, which enableFormByActiveState
                    // disables for inactive queues.
                    DataSource.IsActive = true;
                    enableFormByActiveState(true);
                }
                if (rule.Property == QueueBase.Properties.RealTimeEventsEnabled.Name)
                {
                    DataSource.RealTimeEventsEnabled = true;
                }

            }
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // After a save the page is marked clean. If the designer is showing this queue's
            // routing workflow, the queue takes the designer's instance, so both refer to the same
            // saved object.
            if(e.ChangeType == ItemChangeType.Saved)
            {
                PageIsDirty = false;
                if (DataSource.RoutingEditable)
                {
                    if (App.WorkflowManager.ActiveDataSource != null && App.WorkflowManager.ActiveDataSource.ID == DataSource.FKInQueueRoutingWorkflow)
                    {
                        DataSource.InqueueRoutingWorkflowEntity = App.WorkflowManager.ActiveDataSource as Callflow;
                    }
                }
                // The spectrum category page is rebuilt and reactivated so it reflects the saved
                // data.
                InitializeQueueSpectrumCategoryPage();
                queueSpectrumCategoryPage.Activate();
            }
            
            if (e.ChangedPropertyName != null)
            {
                // A membership change marks the category grid dirty and reinitialises both pagers
                // at their current page index with fresh counts and has-more-pages flags.
                if (MembershipChanged(e))
                {
                    DirtyCategoryGrid();
                    // The members total comes from GetTotalNumberOfMemberRecords, while the
                    // non-members total is read from the list's TotalNumberOfRecords property.
                    dualGridMembershipControl.MembersPagingControl.Initialize(dualGridMembershipControl.MembersPagingControl.CurrentPageIndex, DataSource.Members.Count, DataSource.GetTotalNumberOfMemberRecords(), DataSource.Members.HasMorePages);
                    dualGridMembershipControl.NonMembersPagingControl.Initialize(dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex, DataSource.NonMembers.Count, DataSource.NonMembers.TotalNumberOfRecords, DataSource.NonMembers.HasMorePages);
                }
               
                if (e.ChangedPropertyName == QueueBase.Properties.IsActive.Name)
                {
                    enableFormByActiveState(DataSource.IsActive);
                }
                else if (e.ChangedPropertyName == QueueBase.Properties.MediaServerRefId.Name)
                {
                    // A new media server can change which callflows apply, so they are reloaded
                    // and the page refreshed.
                    LoadCallflows();
                    Activate();
                }
            }
        }

        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            if (DataSource != null)
            {
                // The spinner value is copied into Priority before the base save runs, so the save
                // sees it. The cast to int drops any fraction.
                if (mPriorityUpDown.Value != DataSource.Priority)
                {
                    DataSource.Priority = (int)mPriorityUpDown.Value;
                }
            }

            base.App_BeforeSave(sender, e);

            if (DataSource != null)
            {
                // Members are updated from the routing workflow only for in-queue workflow types
                // with validation enabled and workflow data present, and never for a VoiceQueue.
                if (DataSource.InqueueRoutingWorkflowEntity != null && WorkflowTypeHelper.IsInqueueType(DataSource.InqueueRoutingWorkflowEntity.Type) && DataSource.InqueueRoutingWorkflowEntity.EnableValidationRule && DataSource.InqueueRoutingWorkflowEntity.WorkflowData != null && !(DataSource is VoiceQueue))
                {
                    UpdateQueueMembersByWorkflow();
                }
            }
            //BVT autocommit currency cell before saving
                if (dualGridMembershipControl != null && dualGridMembershipControl.GridMembers.Grid != null && dualGridMembershipControl.GridMembers.Grid.TableControl.CurrentCell != null)
                {
                    // A value being edited in the members grid is committed before saving. Without
                    // this, an edit still open in the current cell would not reach the data
                    // source.
                    GridCurrentCell cell = dualGridMembershipControl.GridMembers.Grid.TableControl.CurrentCell;
                    cell.ConfirmChanges();
                    // The cell is locked while it and its table end editing, then unlocked.
                    cell.Lock();
                    cell.EndEdit();
                    if (dualGridMembershipControl.GridMembers.Grid.TableControl.Table != null)
                        dualGridMembershipControl.GridMembers.Grid.TableControl.Table.EndEdit();
                    cell.Unlock();
                }
        }

        protected override void businessObjectContainer_Refreshed(object sender, RefreshEventArgs e)
        {
            base.businessObjectContainer_Refreshed(sender, e);
            // A refresh reloads data, so the spectrum page's dirty flag is cleared to match.
            queueSpectrumCategoryPage.PageIsDirty = false;
        }

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
            // After a save, the spectrum page stays dirty only if its collection still has unsaved
            // changes.
            queueSpectrumCategoryPage.PageIsDirty = DataSource.SpectrumCollection.IsDirty;
            ReloadMembers();
        }

        protected virtual void ReloadMembers()
        {
            if(DataSource != null)
            {
                // The base version just signals load completion; overrides can fetch members again
                // first.
                AfterMemberLoadComplete();
            }
        }

        protected void ChangeDialableLabel(string aNewDialableName)
        {
            mDialableLabel.Text = aNewDialableName;
        }

        protected override void SaveState()
        {
            // Layout is stored per category view of this container's category; without a view
            // nothing is saved.
            CategoryView categoryView = App.Options.GetCategoryView(App.GetCategoryForContainer(DataSourceContainer).ID);
            if (categoryView != null)
            {
                Grids optionsGrids = App.Options.GetPropertyPageGrids(categoryView);

                if (optionsGrids != null)
                {
                    foreach (GridView optionsGridView in optionsGrids)
                    {
                        List<ColumnInfo> columnInfos = optionsGridView.ColumnInfos;
                        int count = 0;

                        // A grid view whose ID is MEMBER_GRID maps to the members grid; any other
                        // ID maps to the non-members grid.
                        GroupingFilteredList groupingFilteredList = optionsGridView.ID == DataGroupPageBase.MEMBER_GRID
                            ? dualGridMembershipControl.GridMembers
                            : dualGridMembershipControl.GridNonMembers;

                        // ColumnIndex counts only visible columns that have a matching ColumnInfo,
                        // in display order, and the break uses the first match. For visible
                        // columns A, B, C with infos for A and C, A gets 0 and C gets 1; infos for
                        // hidden columns keep their old values.
                        foreach (GridVisibleColumnDescriptor gridColumn in groupingFilteredList.Grid.TableControl.TableDescriptor.VisibleColumns)
                        {
                            foreach (ColumnInfo info in columnInfos.Where(cInfo => gridColumn.Name == cInfo.MappingName))
                            {
                                info.ColumnIndex = count++;
                                info.Width = FindColumnWidth(info.MappingName, groupingFilteredList);
                                break;
                            }
                        }
                        optionsGridView.RowHeight = groupingFilteredList.Grid.TableModel.RowHeights[1];
                        // The grouped, sorted and visible column names are captured in the grid's
                        // current order, so the saved view reproduces that order.
                        List<string> groupBy = groupingFilteredList.GroupedColumns.Cast<SortColumnDescriptor>().Select(descript => descript.Name).ToList();
                        List<string> columnSortColumns = groupingFilteredList.Grid.TableDescriptor.SortedColumns.Cast<SortColumnDescriptor>().Select(descript => descript.Name).ToList();
                        List<string> columnSorted = groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Cast<GridVisibleColumnDescriptor>().Select(descript => descript.Name).ToList();

                        optionsGridView.GroupColumns = groupBy;
                        optionsGridView.SortedColumns = columnSortColumns;
                        optionsGridView.VisibleColumns = columnSorted;
                    }
                    // The category view is saved once, after every grid in it has been updated.
                    App.Options.SaveCategoryView(categoryView);
                }
            }
        }




        #region Media Server Related

        protected IMediaServer GetMediaServer(QueueBase queue)
        {
            // The media server is looked up in the full media server list by the queue's reference
            // ID.
            return LookUpManager.MediaServersAll[queue.MediaServerRefId];
        }
        #endregion
    }
}
