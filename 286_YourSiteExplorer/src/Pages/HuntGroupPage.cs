/*
 * Edits one hunt group. It binds the page's controls to HuntGroup properties and drives a dual
 * membership grid that moves extensions between non-members and members. LoadState suspends
 * binding, fills the combo boxes, binds each control, builds the class-of-service list for the
 * chosen media server and then calls the base LoadState. A change of MediaServerRefId re-runs
 * ResetState and LoadState. The selected hunt group type picks the one extension type that governs
 * the member grid's delete and remove buttons. Move-up, move-down and Interleave all treat each
 * member's Priority as its 1-based position in the priority-sorted member list.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.Dialogs;
using MemberMap = jaltaRen.Framework.Common.Collections.ListMap<System.Guid, jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupMember>;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class HuntGroupPage : DataGroupPageBase
    {
        /// <summary>
        /// Adds an Interleave button to the members grid toolstrip. The VisibleChanged handler
        /// forces that toolstrip and its parent visible each time the membership control's
        /// visibility changes, so the added button stays shown. The call-flow control's clear and
        /// launch buttons are turned on here, which overrides the designer's false values.
        /// </summary>
        public HuntGroupPage()
        {
            InitializeComponent();
            dualGridMembershipControl.GridMembers.ToolStrip.Items.Add(new ToolStripButton(
                                                                          Resources.Interleave,
                                                                          Resources.Interleave16x16,
                                                                          OnInterleaveClick));
            dualGridMembershipControl.VisibleChanged += (aSender, aArgs) =>
            {
                var toolStrip = dualGridMembershipControl.GridMembers.ToolStrip;
                toolStrip.Parent.Visible = true;
                toolStrip.Visible = true;
            };
            ucCallflow.ShowClearButton = true;
            ucCallflow.ShowLaunchButton = true;
        }

        /// <summary>
        /// Hides the base property with a typed view. The "as" cast yields null when the bound
        /// object is not a HuntGroup, and every DataSource use below assumes it is one.
        /// </summary>
        public new HuntGroup DataSource { get { return base.DataSource as HuntGroup; } }

        public override void ResetState()
        {
            base.ResetState();
            textBoxName.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            textBoxName.Focus();
        }

        /// <summary>
        /// Binding stays suspended while controls are bound and lists are filled, so the setup is
        /// not taken as edits. LoadState also runs again from OnDataSourceChanged, so each step
        /// must cope with a second call on the same controls.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            cmbHuntGroupMode.DataSource = Enum.GetValues(typeof(HuntGroupMode));
            cmbHuntGroupType.DataSource = Enum.GetValues(typeof(HuntGroupType));
            AddBoundControl(new BindingInfo(textBoxName, "Name", false));
            ucCallflow.DisplayMemberFunc = CallflowDisplayMemberFunction;
            AddBoundControl(new BindingInfo(ucCallflow, HuntGroup.Properties.CallflowRefId.Name, true, true, lblCallFlow));
            AddBoundControl(new BindingInfo(cboPortState, HuntGroup.Properties.PortState.Name, true, true, lblPortState));
            AddBoundControl(new BindingInfo(txtDialable, HuntGroup.Properties.Dialable.Name, false));
            AddBoundControl(new BindingInfo(numPriority, HuntGroup.Properties.Priority.Name, false, false, true, lblPriority));
            AddBoundControl(new BindingInfo(cmbHuntGroupType, HuntGroup.Properties.Type.Name, true, true, lblHuntGroupType));
            AddBoundControl(new BindingInfo(cmbHuntGroupMode, HuntGroup.Properties.Mode.Name, true, true, lblHuntGroupMode));
            AddBoundControl(new BindingInfo(mCosComboBox, HuntGroup.Properties.CosRefId.Name, true, true, mCosLabel));
            AddBoundControl(new BindingInfo(mPhaseTimerRingPicker, HuntGroup.Properties.PhaseTimerRing.Name, true, true, mPhaseTimerRingLabel));
            AddBoundControl(new BindingInfo(mRealTimeMonitoringDisabledCheckBox, "RealtimeMonitoringDisabled"));
            ucMediaServer.DisplayMemberFunc = (Guid id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucMediaServer, Extension.Properties.MediaServerRefId.Name));
            ucFailoverMediaServer.DisplayMemberFunc = (Guid id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucFailoverMediaServer, Extension.Properties.FailOverMediaServerRefId.Name));
            // Add, remove, drag and edit on the membership grids are offered only while real-time
            // monitoring of this hunt group is not disabled.
            EnableFormByActiveState(!DataSource.RealtimeMonitoringDisabled);
            dualGridMembershipControl.GridMembers.ShowPrioritzer = true;
            showVWMOption();

            // Members are shown sorted by Priority. The Contains check stops a repeated LoadState
            // from adding a second Priority sort column.
            if (!dualGridMembershipControl.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains(HuntGroupMember.Properties.Priority.Name))
            {
                dualGridMembershipControl.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add(HuntGroupMember.Properties.Priority.Name);
            }

            SetupCosDropDown();
            // Port states come from a key/value dictionary. The combo shows the Value text and
            // stores the Key, and the Text line below shows the label for the entity's current
            // PortState.
            cboPortState.DataSource = new BindingSource(HuntGroupPortState.PortStatesStrings, null);
            cboPortState.DisplayMember = "Value";
            cboPortState.ValueMember = "Key";
            AddBoundControl(new BindingInfo(cboPortState, HuntGroup.Properties.PortState.Name, true));
            cboPortState.Tag = "HuntGroupPortState";
            cboPortState.Text = HuntGroupPortState.PortStatesStrings[DataSource.PortState];
            // The failover media server selector is shown only on a resiliency licence that is not
            // the workgroup edition.
            ucFailoverMediaServer.Visible = lblFailOver.Visible = LicenseInfo.IsLicensedForResiliency && !LicenseInfo.IsWorkgroupEdition;
            base.LoadState();
            // This runs after the base LoadState. A new hunt group gets the voice-only media
            // server by default when exactly one exists; with zero or several it is left unset.
            if (DataSource.IsNew && LookUpManager.MediaServerVoiceOnly.Count == 1)
            {
                DataSource.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.First().ID;
            }
        }

        /// <summary>
        /// Only a MediaServerRefId change is handled here. The lookup value is refreshed, and the
        /// class-of-service choices depend on that server, so the page rebuilds them and then fully
        /// resets, reloads and reactivates itself. Other property changes get only the base
        /// handling.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
            if (e.ChangedPropertyName != null && e.ChangedPropertyName == HuntGroup.Properties.MediaServerRefId.Name)
            {
                DataSource.GetMediaServerLookupValue();
                SetupCosDropDown();
                EnableFormByActiveState(!DataSource.RealtimeMonitoringDisabled);
                ResetState();
                LoadState();
                Activate();
            }
        }

        /// <summary>
        /// The call-flow and media-server controls show names looked up by ID. When a save contains
        /// a Callflow or an IMediaServer, they refresh their text in case a name changed.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);

            if (e.SaveResponse.EntityCollection.Any(entity => entity is Callflow)) ucCallflow.RefreshText();
            if (e.SaveResponse.EntityCollection.Any(entity => entity is IMediaServer))
            {
                ucMediaServer.RefreshText();
                ucFailoverMediaServer.RefreshText();
            }
        }

        /// <summary>
        /// Each subscription here must be matched by a removal in unhookEvents. Both grids share
        /// the selection handler, so selecting in either one re-evaluates the buttons.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();
            if (dualGridMembershipControl.GridMembers != null)
            {
                dualGridMembershipControl.GridMembers.MoveSelectedDown += GridMoveSelectedDown;
                dualGridMembershipControl.GridMembers.MoveSelectedUp += GridMoveSelectedUp;
                dualGridMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth += GridHelper.Model_QueryColWidth;
                dualGridMembershipControl.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
                dualGridMembershipControl.GridMembers.BeforeDelete += GridMembers_BeforeDelete;
            }

            if (dualGridMembershipControl.GridNonMembers != null)
            {
                dualGridMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth += GridHelper.Model_QueryColWidth;
                dualGridMembershipControl.GridNonMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
            }
            dualGridMembershipControl.RemovedFromSelectedList += dualGridMembershipControl_RemovedFromSelectedList;
        }

        /// <summary>
        /// Mirrors hookEvents exactly, with the same null checks, so every handler attached there
        /// is detached here.
        /// </summary>
        protected override void unhookEvents()
        {
            base.unhookEvents();
            if (dualGridMembershipControl.GridMembers != null)
            {
                dualGridMembershipControl.GridMembers.MoveSelectedDown -= GridMoveSelectedDown;
                dualGridMembershipControl.GridMembers.MoveSelectedUp -= GridMoveSelectedUp;
                dualGridMembershipControl.GridMembers.Grid.TableControl.Model.QueryColWidth -= GridHelper.Model_QueryColWidth;
                dualGridMembershipControl.GridMembers.SelectedRecordsChanged -= GridMembers_SelectedRecordsChanged;
                dualGridMembershipControl.GridMembers.BeforeDelete -= GridMembers_BeforeDelete;
            }

            if (dualGridMembershipControl.GridNonMembers != null)
            {
                dualGridMembershipControl.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= GridHelper.Model_QueryColWidth;
                dualGridMembershipControl.GridNonMembers.SelectedRecordsChanged -= GridMembers_SelectedRecordsChanged;
            }
            dualGridMembershipControl.RemovedFromSelectedList -= dualGridMembershipControl_RemovedFromSelectedList;
        }

        /// <summary>
        /// After members leave the member grid, delete is forced off until a new selection
        /// re-evaluates it in EnableDisableButtons.
        /// </summary>
        private void dualGridMembershipControl_RemovedFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = true;
        }

        /// <summary>
        /// Deletes every selected member through removeMembers and then clears the selection. Cast
        /// throws if a selected item is not a HuntGroupMember.
        /// </summary>
        private void GridMembers_BeforeDelete(object sender, jaltaRen.CustomControls.Types.BeforeDeleteEventArgs e)
        {
            var items = dualGridMembershipControl.GridMembers.GetAllSelectedItems();
            var selectedMembers = items.Cast<HuntGroupMember>().ToArray();
            removeMembers(selectedMembers);
            dualGridMembershipControl.GridMembers.ClearAllSelectedAndCheckedRecords();
        }

        private void GridMembers_SelectedRecordsChanged(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
        {
            EnableDisableButtons();
        }

        /// <summary>
        /// For Standard, CBX and Callback types, delete is offered when something is selected, but
        /// any selected member whose extension type matches AcceptedType switches the grid to
        /// remove instead. Example: on a Standard group, a selection holding an ACDAgent member
        /// disables delete and enables remove. Any other type always offers remove and never
        /// delete.
        /// </summary>
        private void EnableDisableButtons()
        {
            if (((HuntGroupType) cmbHuntGroupType.SelectedValue) == HuntGroupType.Standard || 
                ((HuntGroupType)cmbHuntGroupType.SelectedValue) == HuntGroupType.CBX ||
                ((HuntGroupType)cmbHuntGroupType.SelectedValue) == HuntGroupType.Callback)
            {
                var selectedItems = dualGridMembershipControl.GridMembers.GetAllSelectedItems();
                dualGridMembershipControl.EnableRemoveButton = false;
                dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = selectedItems.Count <= 0;
                dualGridMembershipControl.GridMembers.EnableDeleteButton = true;

                foreach (HuntGroupMember member in selectedItems)
                {
                    if (member.ExtType == AcceptedType)
                    {
                        dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = true;
                        dualGridMembershipControl.GridMembers.EnableDeleteButton = false;
                        dualGridMembershipControl.EnableRemoveButton = true;
                        break;
                    }
                }
            }
            else
            {
                dualGridMembershipControl.EnableRemoveButton = true;
                dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = true;
                dualGridMembershipControl.GridMembers.EnableDeleteButton = false;
            }
        }

        /// <summary>
        /// For Standard, CBX and Callback types, one confirmation is shown for the first removed
        /// member whose extension type differs from AcceptedType. Answering No cancels the whole
        /// removal. The break means the prompt appears at most once per removal.
        /// </summary>
        protected override void dualGridMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            if (((HuntGroupType)cmbHuntGroupType.SelectedValue) == HuntGroupType.Standard || ((HuntGroupType)cmbHuntGroupType.SelectedValue) == HuntGroupType.CBX || ((HuntGroupType)cmbHuntGroupType.SelectedValue) == HuntGroupType.Callback)
            {
                foreach (HuntGroupMember member in e.Items)
                {
                    if (member.ExtType != AcceptedType)
                    {
                        e.Cancel = MessageBox.Show(this,
                                                   Resources.WarningDeletedMismatchExtentionHuntGroupType,
                                                   Resources.WarningDeletedTypeMismatchTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No;
                        break;
                    }
                }
            }
            if(!e.Cancel)
            {
                base.dualGridMembershipControl_RemovingFromSelectedList(sender, e);
                EnableDisableButtons();
            }
        }
        
        /// <summary>
        /// A type change alters AcceptedType and which extensions qualify. The entity is updated
        /// first, then the non-member grid is rebuilt and the buttons are re-evaluated against the
        /// new type.
        /// </summary>
        protected override void ControlChanged(object sender, EventArgs e)
        {
            base.ControlChanged(sender, e);

            if (sender == cmbHuntGroupType)
            {
                // pick up in case of Onsite/Agent flag change
                ForceEntityUpdate();
                RePopulateGrid(dualGridMembershipControl.GridNonMembers);
                EnableDisableButtons();
            }
        }

        /// <summary>
        /// Registers a media-server browse cell on both grids and an extension-type enum cell named
        /// "ExtensionTypeLookup" on each grid separately, since each model is built from its own
        /// grid's table model.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            AddLookupBrowseButtonCellToBothMembershipGrids<MediaServerCollection, MediaServerBase>(
                HuntGroupMember.Properties.MediaServerRefId.Name, "MediaServerLookup", HuntGroupMember.Properties.MediaServerRefId.Name, new BrowseEntityCollectionDialogInfo(Resources.SelectMediaServerTitle, new[] { MediaServerBase.Properties.Name.FieldName }));
            GridHelper.InitializeCellModel(dualGridMembershipControl.GridMembers.Grid,
                                           "ExtensionTypeLookup",
                                           new LocalizedEnumCellModel<ExtensionType>(dualGridMembershipControl.GridMembers.Grid.TableModel));
            GridHelper.InitializeCellModel(dualGridMembershipControl.GridNonMembers.Grid,
                                           "ExtensionTypeLookup",
                                           new LocalizedEnumCellModel<ExtensionType>(dualGridMembershipControl.GridNonMembers.Grid.TableModel));
        }

        /// <summary>
        /// Columns are loaded only before the page is first loaded. The filter column lists are
        /// cleared and refilled on every call, so repeated calls never duplicate the name and
        /// reporting filters. Delete starts visible but disabled until a selection enables it.
        /// Header sorting is turned off on the member grid, so users cannot replace the Priority
        /// sort.
        /// </summary>
        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();
            if (!IsLoaded)
            {
                LoadColumns(dualGridMembershipControl.GridMembers, MEMBER_GRID);
                LoadColumns(dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);
                dualGridMembershipControl.Tag = "Membership";
            }

            dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Clear();
            dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns[Extension.Properties.Name.FieldName]);
            dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns[Extension.Properties.Reporting.FieldName]);
            dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Clear();
            dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns[Extension.Properties.Name.FieldName]);
            dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns[Extension.Properties.Reporting.FieldName]);

            dualGridMembershipControl.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;

            dualGridMembershipControl.GridMembers.ShowSearchToolBar = true;
            dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;

            dualGridMembershipControl.GridMembers.ShowDeleteButton = true;
            dualGridMembershipControl.GridMembers.EnableDeleteButton = false;
            dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = true;
            dualGridMembershipControl.GridMembers.Grid.TableOptions.AllowSortColumns = false;

        }

        /// <summary>
        /// Turns a call-flow ID into its display name through the cached call-flow lookup list.
        /// </summary>
        private string CallflowDisplayMemberFunction(Guid callfowID)
        {
            return LookupManagerEx.GetLookupValueList<CallflowCollection>().FindNameByID(callfowID);
        }

        /// <summary>
        /// Toggles every way of changing membership: the add and remove buttons, drag and drop and
        /// editing. Each grid is touched only when its inner Grid exists.
        /// </summary>
        private void EnableFormByActiveState(bool isActive)
        {            
            dualGridMembershipControl.ShowAddButton = isActive;
            dualGridMembershipControl.ShowRemoveButton = isActive;
            dualGridMembershipControl.AddAllButtonVisible = isActive;
            dualGridMembershipControl.RemoveAllButtonVisible = isActive;

            if (dualGridMembershipControl.GridMembers.Grid != null)
            {
                dualGridMembershipControl.GridMembers.AllowDragAndDropFromAnyCell = isActive;
                dualGridMembershipControl.GridMembers.ShowEditButton = isActive;
            }

            if (dualGridMembershipControl.GridNonMembers.Grid != null)
            {
                dualGridMembershipControl.GridNonMembers.AllowDragAndDropFromAnyCell = isActive;
            }
        }

        /// <summary>
        /// Maps the selected hunt group type to the extension type its members are expected to
        /// have. Standard maps to ACDAgent, Callback to ACDStation, and CBX or any other type to
        /// CBXAgent.
        /// </summary>
        private ExtensionType AcceptedType
        {
            get
            {
                switch (((HuntGroupType)cmbHuntGroupType.SelectedValue))
                {
                    case HuntGroupType.Standard: return ExtensionType.ACDAgent;
                    case HuntGroupType.Callback: return ExtensionType.ACDStation;
                    default: return ExtensionType.CBXAgent;
                }
            }
        }

        /// <summary>
        /// Rebuilds the data sources and repopulates both membership grids from the current hunt
        /// group, but reinitializes only the grid passed in.
        /// </summary>
        private void RePopulateGrid(GroupingFilteredList grid)
        {
            InitializeMembershipControlDataSources(DataSource);
            PopulateMembershipControlGrids();
            grid.Grid.Reinitialize();
        }

        /// <summary>
        /// The voice workflow options box is shown only with an IVR licence and only when VWM
        /// device no-access is not enabled for the application.
        /// </summary>
        private void showVWMOption()
        {
            grpBoxVWM.Visible = LicenseInfo.IsLicensedForIVR && !App.VwmDeviceNoAccessEnabled;
        }

        /// <summary>
        /// Member priorities are taken as 1-based positions in the sorted list, so a member with
        /// priority p sits at index p-1. Each moved member swaps priority with the one below, and
        /// the local list is swapped too, so later items in the same move see the new order.
        /// Example: A1, B2, C3; moving A down gives B1, A2, C3. The finally block always ends the
        /// grid update and refreshes the priority buttons.
        /// </summary>
        private void GridMoveSelectedDown(object sender, GridItemMovedEventArgs e)
        {
            var grid = dualGridMembershipControl.GridMembers;
            try
            {
                grid.Grid.BeginUpdate();
                var orderedMembers = DataSource.Members.ToList().OrderBy(obj => obj.Priority).ToList();
                foreach (var hGrpMember in e.Items.Keys.Cast<HuntGroupMember>())
                {
                    var startPosition = hGrpMember.Priority - 1;
                    var endPosition = startPosition + 1;
                    hGrpMember.Priority++;
                    orderedMembers[endPosition].Priority--;
                    SwapMemberPosition(ref orderedMembers, startPosition, endPosition);
                }
            }
            finally
            {
                grid.Grid.EndUpdate(true);
                grid.Grid.Refresh();
                grid.UpdatePriorityButtonStates();
            }
        }

        /// <summary>
        /// Removing the item and reinserting it at endPosition swaps two adjacent entries. Example:
        /// [A, B, C] with positions 0 and 1 becomes [B, A, C].
        /// </summary>
        private void SwapMemberPosition(ref List<HuntGroupMember> orderedMembers, int startPosition, int endPosition)
        {
            var movingMember = orderedMembers[startPosition];
            orderedMembers.Remove(movingMember);
            orderedMembers.Insert(endPosition, movingMember);
        }

        /// <summary>
        /// Mirrors GridMoveSelectedDown: the member loses one priority step and its upper neighbour
        /// gains one. Example: A1, B2, C3; moving C up gives start 2 and end 1, so C becomes 2, B
        /// becomes 3, and the list order is A, C, B.
        /// </summary>
        private void GridMoveSelectedUp(object aSender, GridItemMovedEventArgs aArgs)
        {
            try
            {
                dualGridMembershipControl.GridMembers.Grid.BeginUpdate();
                var orderedMembers = DataSource.Members.ToList().OrderBy(obj => obj.Priority).ToList();
                foreach (HuntGroupMember hGrpMember in aArgs.Items.Keys)
                {
                    var startPosition = hGrpMember.Priority - 1;
                    var endPosition = startPosition - 1;
                    hGrpMember.Priority--;
                    orderedMembers[endPosition].Priority++;
                    SwapMemberPosition(ref orderedMembers, startPosition, endPosition);
                }
            }
            finally
            {
                dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridMembers.Grid.Refresh();
                dualGridMembershipControl.GridMembers.UpdatePriorityButtonStates();
            }
        }

        /// <summary>
        /// Offers only visible call flows with validation enabled. CBX hunt groups see CBXAgent
        /// workflows, and every other type sees Default ones. The filter uses the entity's Type,
        /// not the combo box. Single-select only. OK with no selected record stores Guid.Empty,
        /// which clears the call flow.
        /// </summary>
        private void ucCallflow_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectCallflowTitle, new[] { Callflow.Properties.Name.FieldName }, false, false, new CallflowPage()))
            {
                var workflowType = DataSource.Type;

                if (workflowType == HuntGroupType.CBX)
                {
                    dialog.SetDataSource<CallflowCollection, Callflow>(Callflow.New(),
                        new List<WhereInfo>
                        {
                            new WhereInfo(Callflow.Properties.Visible, true),
                            new WhereInfo(Callflow.Properties.EnableValidationRule, true),
                            WhereInfo.BeginGroup(),
                            CallflowCollection.WhereClauseByWorkflowType(WorkflowType.CBXAgent),
                            WhereInfo.EndGroup()
                        });
                }
                else
                {
                    dialog.SetDataSource<CallflowCollection, Callflow>(Callflow.New(),
                        new List<WhereInfo>
                        {
                            new WhereInfo(Callflow.Properties.Visible, true),
                            new WhereInfo(Callflow.Properties.EnableValidationRule, true),
                            WhereInfo.BeginGroup(),
                            CallflowCollection.WhereClauseByWorkflowType(WorkflowType.Default),
                            WhereInfo.EndGroup()
                        });
                }
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var callflow = dialog.GetSelectedRecord() as Callflow;
                    ucCallflow.Value = callflow == null ? Guid.Empty : callflow.ID;
                }
            }
        }

        /// <summary>
        /// Opens a voice-only media server browser starting from the current server. A null result,
        /// such as a cancel, leaves the value unchanged.
        /// </summary>
        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            var server = BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetMediaServerLookupValue(), BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if (server != null)
            {
                ucMediaServer.Value = server.ID;
            }
        }

        /// <summary>
        /// Same as the main server picker, but it starts from the current failover server and
        /// writes the failover control.
        /// </summary>
        private void ucFailoverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            var server = BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetFailOverMediaServer(), BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if (server != null)
            {
                ucFailoverMediaServer.Value = server.ID;
            }
        }

        /// <summary>
        /// Interleaving forces StrictOrder mode, then replaces the member list with the interleaved
        /// sequence, whose priorities are renumbered from 1. Grid updates are ended in finally even
        /// if this fails.
        /// </summary>
        private void OnInterleaveClick(object aSender, EventArgs aArgs)
        {
            var grid = dualGridMembershipControl.GridMembers;
            try
            {
                grid.Grid.BeginUpdate();
                DataSource.Mode = HuntGroupMode.StrictOrder;
                var sortedMembers = InterleaveMembers();
                DataSource.Members.Clear();
                DataSource.Members.AddRange(sortedMembers);
            }
            finally
            {
                grid.Grid.EndUpdate(true);
                grid.Grid.Refresh();
                grid.UpdatePriorityButtonStates();
            }
        }

        /// <summary>
        /// Round-robin over the per-server lists: each pass takes the head of the current server's
        /// list and moves to the next key modulo the key count. Servers already emptied are skipped
        /// but still advance the index. Example: server X holds x1, x2, x3 and server Y holds y1,
        /// so the result is x1, y1, x2, x3 with priorities 1 to 4.
        /// </summary>
        private IEnumerable<HuntGroupMember> InterleaveMembers()
        {
            var lMemberMap = new MemberMap();
            //Sort by extension and group by server so that each server is interleaved in order
            DataSource.Members.Cast<HuntGroupMember>().OrderBy(aMember => aMember.Reporting).ForEach(aMember => lMemberMap.Add(aMember.ComputerRefID, aMember));

            var lInterleavedMembers = new List<HuntGroupMember>();
            var lQueueNum = 0;
            while (lMemberMap.TotalItems() > 0)
            {
                var lMembers = lMemberMap[lMemberMap.Keys.ElementAt(lQueueNum)];

                if (lMembers.Any())
                {
                    lInterleavedMembers.Add(lMembers[0]);
                    lMembers.RemoveAt(0);
                }

                lQueueNum = (lQueueNum + 1) % lMemberMap.Keys.Count;
            }

            for (var i = 0; i < lInterleavedMembers.Count; i++)
            {
                lInterleavedMembers[i].Priority = i + 1;
            }

            return lInterleavedMembers;
        }

        /// <summary>
        /// Selects the first class of service whose default type is NoService and writes its ID to
        /// the entity. When none exists, neither the combo box nor the entity changes.
        /// </summary>
        private void SetSelectedCos()
        {
            var cos = mCosComboBox.Items.Cast<COS>().FirstOrDefault(aCos => aCos.DefaultType == CosDefaultType.NoService);
            if (cos != null)
            {
                mCosComboBox.SelectedItem = cos;
                DataSource.CosRefId = cos.ID;
            }
        }

        /// <summary>
        /// The class-of-service list is rebuilt only when the entity's media server is among the
        /// voice-only servers; otherwise the combo box keeps its current list. BindingSuspended is
        /// restored to its earlier value in finally, so a caller such as LoadState that already
        /// suspended binding stays suspended. Existing entities reselect their COS by looking up
        /// CosRefId in the new collection.
        /// </summary>
        private void SetupCosDropDown()
        {
            MediaServerBase server = LookUpManager.MediaServerVoiceOnly.FirstOrDefault(aLookupValue => aLookupValue.ID.Equals(DataSource.MediaServerRefId));
            var suspendBindingState = BindingSuspended;

            if (server != null)
            {
                var cosChoices = GetCosCollection(server.ID);
                try
                {
                    BindingSuspended = true;

                    mCosComboBox.DataSource = cosChoices;
                    mCosComboBox.DisplayMember = "DisplayName";
                }
                finally
                {
                    BindingSuspended = suspendBindingState;
                }

                if (!DataSource.IsNew)
                {
                    mCosComboBox.SelectedItem = cosChoices[DataSource.CosRefId];
                }
            }
        }

        /// <summary>
        /// An empty server ID yields an empty collection. Otherwise the server's classes of service
        /// are loaded, and EmptyCOS is inserted at index 0, so an empty choice always comes first.
        /// </summary>
        private static COSCollection GetCosCollection(Guid aMediaServerId)
        {
            var cosChoices = new COSCollection();

            if (aMediaServerId != Guid.Empty)
            {
                cosChoices = cosChoices.GetAllCOSForMediaServer(aMediaServerId).Load();
                cosChoices.Insert(0, COS.EmptyCOS);
            }

            return cosChoices;
        }
    }
}
