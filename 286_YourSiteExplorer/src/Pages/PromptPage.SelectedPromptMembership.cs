/*
 * Sets up the five prompt membership grids on the prompt page (system, queue stats, custom,
 * variable and text) and provides the helpers that read and refresh them. One set of three column
 * descriptors and one tab-based value editor, built from voice queues, queue groups and queue-type
 * call variables, are shared by every member grid. The editor calls back into ClearEvaluateOnCell
 * and CellChangingEvaluateOnCell, which write the chosen entity's ID into the member's PromptQueue
 * value. GetSelectedGridMember maps the visible tab to its member grid, and
 * GetSelectedGridMemberRecordings and GetSelectedRecordings turn the selected rows into
 * PromptRecording lists. BeginUpdateDualMembershipGrid and EndUpdateDualMembershipGrid suspend and
 * resume all ten grids, so they are meant to be called as a pair around bulk changes.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using jaltaRen.CustomControls;
using YourSiteExplorer.Dialogs;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Common;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;

    public partial class PromptPage : DataPageBase
    {
        /// <summary>
        /// Configures only the member side of each dual grid. The same three GridColumnDescriptor
        /// objects and the same MultipleTabEntity instance are handed to all five grids, so a
        /// setting changed on one descriptor reaches every grid that holds it. The grids differ
        /// only in their delete and play buttons and in whether drop-down cells are enabled.
        /// </summary>
        private void createSelectedPromptMembershipControl()
        {
            dualGridMembershipControlSystemPrompt.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlSystemPrompt.GridMembers.ShowSearchToolBar = true;
            // The delete button is hidden while App.VwmPromptDeviceReadOnlyEnabled is true. The
            // queue stats and custom grids follow the same rule, the variable grid never shows
            // delete, and the text grid always shows it.
            dualGridMembershipControlSystemPrompt.GridMembers.ShowDeleteButton = !App.VwmPromptDeviceReadOnlyEnabled;
            dualGridMembershipControlSystemPrompt.GridMembers.ShowPlayButton = true;
            // Setting these two to false stops the grouping grid from following the form's
            // CurrencyManager position and from building nested child tables out of related
            // collections in the data source.
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.AutoPopulateRelations = false;

            // Clearing first makes the grid show only the three columns added below. Without it,
            // the grid would keep or generate columns for every public property of the bound
            // records.
            this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableDescriptor.Columns.Clear();
            // The type column is read-only with a fixed width of 70 pixels.
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptorPromptType0 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            gridColumnDescriptorPromptType0.MappingName = "PromptType";
            gridColumnDescriptorPromptType0.Name = gridColumnDescriptorPromptType0.MappingName;
            gridColumnDescriptorPromptType0.HeaderText = Resources.Type;
            gridColumnDescriptorPromptType0.ReadOnly = true;
            gridColumnDescriptorPromptType0.Width = 70;
            // A "Static" cell shows its text and cannot enter edit mode.
            gridColumnDescriptorPromptType0.Appearance.AnyRecordFieldCell.CellType = "Static";

            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptorName1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            gridColumnDescriptorName1.MappingName = "Name";
            gridColumnDescriptorName1.Name = gridColumnDescriptorName1.MappingName;
            gridColumnDescriptorName1.HeaderText = Resources.Name;
            gridColumnDescriptorName1.ReadOnly = true;
            gridColumnDescriptorName1.Width = 230;
            gridColumnDescriptorName1.Appearance.AnyRecordFieldCell.CellType = "Static";

            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptorValue2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            // The data comes from the ValueField property, while the descriptor is named "Value",
            // so any code that looks up this column by name must use "Value". This is the only
            // editable column.
            gridColumnDescriptorValue2.MappingName = "ValueField";
            gridColumnDescriptorValue2.Name = "Value";
            gridColumnDescriptorValue2.HeaderText = Resources.Value;
            gridColumnDescriptorValue2.ReadOnly = false;
            gridColumnDescriptorValue2.Width = 120;
            // "TabUserControl" must match the key under which TabGridCellModel is registered
            // further down. If the key is not registered, the grid has no model for this cell
            // type.
            gridColumnDescriptorValue2.Appearance.AnyRecordFieldCell.CellType = "TabUserControl";

            dualGridMembershipControlSystemPrompt.GridMembers.AllowDragAndDropFromAnyCell = false;
            // Drop-down cells are turned on only for the system prompt grid. The other four grids
            // keep whatever their default for this option is.
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableOptions.AllowDropDownCell = true;
            // Header-click sorting is turned off, so the row order comes only from the Priority
            // sort added below.
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableOptions.AllowSortColumns = false;

            this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { gridColumnDescriptorPromptType0, gridColumnDescriptorName1, gridColumnDescriptorValue2 });

            // The list is voice queues only, all queue groups, and call variables restricted to
            // VariableType.Queue. Its order must line up with TabTitles on the next lines: Queue,
            // QueueGroup, CallVariable.
            List<IEntityCollection> entityCollectionList = new List<IEntityCollection>() 
            { 
                new QueueCollection().WhereVoiceQueuesOnly(),
                new QueueGroupCollection(),
                new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.Queue)
            };
            MultipleTabEntity multiple = new MultipleTabEntity(entityCollectionList.ToArray(), PromptQueue.Empty);
            multiple.TabTitles = new string[] { Resources.Queue, Resources.QueueGroup, Resources.CallVariable };

            // Maps each source collection to what the browse dialog shows for it: name and
            // reporting columns for queues and queue groups, the display name for call variables,
            // plus the entity type and a fresh entity. The keys are new collection instances,
            // separate from the ones in entityCollectionList.
            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> columnEntityMap = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();
            columnEntityMap.Add(new QueueCollection().WhereVoiceQueuesOnly(), new BrowseDualEntityCollectionDialogMember(new string[] { QueueBase.Properties.Name.Name, QueueBase.Properties.Reporting.Name }, typeof(VoiceQueue), VoiceQueue.New()));
            columnEntityMap.Add(new QueueGroupCollection(), new BrowseDualEntityCollectionDialogMember(new string[] { QueueGroup.Properties.Name.Name, QueueGroup.Properties.Reporting.Name }, typeof(QueueGroup), QueueGroup.New()));
            columnEntityMap.Add(new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.Queue), new BrowseDualEntityCollectionDialogMember(new string[] { CallVariable.Properties.DisplayName.Name }, typeof(CallVariable), CallVariable.New()));
            multiple.ColumnEntityMap = columnEntityMap;

            // The cell model is added only when the key is absent, so running this method again on
            // the same grid does not register a second model under the same name. The two
            // callbacks are passed as delegates, which wires the editor back to this page.
            if (!dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableModel.CellModels.ContainsKey("TabUserControl"))
                dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableModel.CellModels.Add("TabUserControl", new YourSiteExplorer.Controls.TabGridCellModel(dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableModel, multiple, ClearEvaluateOnCell, CellChangingEvaluateOnCell));
            // Priority is not one of the three visible columns, yet it still orders the rows. The
            // Contains check keeps a repeated call from stacking a second Priority sort entry.
            if (!dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains("Priority"))
            {
                dualGridMembershipControlSystemPrompt.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add("Priority");
            }

            // The name column cannot be used for group-by, and it is the column the search toolbar
            // filters on.
            this.dualGridMembershipControlSystemPrompt.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(gridColumnDescriptorName1);
            this.dualGridMembershipControlSystemPrompt.GridMembers.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptorName1);
            dualGridMembershipControlSystemPrompt.GridMembers.ShowCheckBoxesForEachRecord = false;

            // The queue stats grid gets the same layout as the system prompt grid. Here the
            // settings are applied in a different order, and AllowDropDownCell is left untouched.
            dualGridMembershipControlQueuestats.GridMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlQueuestats.GridMembers.Grid.AutoPopulateRelations = false;
            dualGridMembershipControlQueuestats.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlQueuestats.GridMembers.ShowSearchToolBar = true;
            dualGridMembershipControlQueuestats.GridMembers.ShowDeleteButton = !App.VwmPromptDeviceReadOnlyEnabled;
            dualGridMembershipControlQueuestats.GridMembers.ShowPlayButton = true;

            this.dualGridMembershipControlQueuestats.GridMembers.Grid.TableDescriptor.Columns.Clear();
            dualGridMembershipControlQueuestats.GridMembers.Grid.TableOptions.AllowSortColumns = false;
            this.dualGridMembershipControlQueuestats.GridMembers.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { gridColumnDescriptorPromptType0, gridColumnDescriptorName1, gridColumnDescriptorValue2 });

            if (!dualGridMembershipControlQueuestats.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains("Priority"))
            {
                dualGridMembershipControlQueuestats.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add("Priority");
            }

            this.dualGridMembershipControlQueuestats.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(gridColumnDescriptorName1);
            this.dualGridMembershipControlQueuestats.GridMembers.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptorName1);
            dualGridMembershipControlQueuestats.GridMembers.ShowCheckBoxesForEachRecord = false;

            dualGridMembershipControlQueuestats.GridMembers.AllowDragAndDropFromAnyCell = false;

            if (!dualGridMembershipControlQueuestats.GridMembers.Grid.TableModel.CellModels.ContainsKey("TabUserControl"))
                dualGridMembershipControlQueuestats.GridMembers.Grid.TableModel.CellModels.Add("TabUserControl", new YourSiteExplorer.Controls.TabGridCellModel(dualGridMembershipControlQueuestats.GridMembers.Grid.TableModel, multiple, ClearEvaluateOnCell, CellChangingEvaluateOnCell));

            // The custom prompt grid is set up the same way. Its delete button is also tied to the
            // read-only flag.
            dualGridMembershipControlCustomPrompt.GridMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlCustomPrompt.GridMembers.Grid.AutoPopulateRelations = false;
            dualGridMembershipControlCustomPrompt.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlCustomPrompt.GridMembers.ShowSearchToolBar = true;
            dualGridMembershipControlCustomPrompt.GridMembers.ShowDeleteButton = !App.VwmPromptDeviceReadOnlyEnabled;
            dualGridMembershipControlCustomPrompt.GridMembers.ShowPlayButton = true;

            this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableDescriptor.Columns.Clear();
            dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableOptions.AllowSortColumns = false;
            this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { gridColumnDescriptorPromptType0, gridColumnDescriptorName1, gridColumnDescriptorValue2 });

            this.dualGridMembershipControlCustomPrompt.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(gridColumnDescriptorName1);
            this.dualGridMembershipControlCustomPrompt.GridMembers.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptorName1);
            dualGridMembershipControlCustomPrompt.GridMembers.ShowCheckBoxesForEachRecord = false;

            dualGridMembershipControlCustomPrompt.GridMembers.AllowDragAndDropFromAnyCell = false;

            if (!dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableModel.CellModels.ContainsKey("TabUserControl"))
                dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableModel.CellModels.Add("TabUserControl", new YourSiteExplorer.Controls.TabGridCellModel(dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableModel, multiple, ClearEvaluateOnCell, CellChangingEvaluateOnCell));

            if (!dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains("Priority"))
            {
                dualGridMembershipControlCustomPrompt.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add("Priority");
            }

            // The variable prompt grid never shows a delete button, even when the read-only flag
            // is off.
            dualGridMembershipControlVariablePrompt.GridMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlVariablePrompt.GridMembers.Grid.AutoPopulateRelations = false;
            dualGridMembershipControlVariablePrompt.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlVariablePrompt.GridMembers.ShowSearchToolBar = true;
            dualGridMembershipControlVariablePrompt.GridMembers.ShowDeleteButton = false;
            dualGridMembershipControlVariablePrompt.GridMembers.ShowPlayButton = true;

            this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableDescriptor.Columns.Clear();
            dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableOptions.AllowSortColumns = false;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { gridColumnDescriptorPromptType0, gridColumnDescriptorName1, gridColumnDescriptorValue2 });

            this.dualGridMembershipControlVariablePrompt.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(gridColumnDescriptorName1);
            this.dualGridMembershipControlVariablePrompt.GridMembers.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptorName1);
            dualGridMembershipControlVariablePrompt.GridMembers.ShowCheckBoxesForEachRecord = false;

            dualGridMembershipControlVariablePrompt.GridMembers.AllowDragAndDropFromAnyCell = false;

            if (!dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableModel.CellModels.ContainsKey("TabUserControl"))
                dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableModel.CellModels.Add("TabUserControl", new TabGridCellModel(dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableModel, multiple, ClearEvaluateOnCell, CellChangingEvaluateOnCell));

            if (!dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains("Priority"))
            {
                dualGridMembershipControlVariablePrompt.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add("Priority");
            }
            // The text grid always shows delete, whatever the read-only flag says, and hides the
            // play button because text rows have no recording to play.
            dualGridMembershipControlText.GridMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlText.GridMembers.Grid.AutoPopulateRelations = false;
            dualGridMembershipControlText.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlText.GridMembers.ShowSearchToolBar = true;
            dualGridMembershipControlText.GridMembers.ShowDeleteButton = true;
            dualGridMembershipControlText.GridMembers.ShowPlayButton = false;

            this.dualGridMembershipControlText.GridMembers.Grid.TableDescriptor.Columns.Clear();
            dualGridMembershipControlText.GridMembers.Grid.TableOptions.AllowSortColumns = false;
            this.dualGridMembershipControlText.GridMembers.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { gridColumnDescriptorPromptType0, gridColumnDescriptorName1, gridColumnDescriptorValue2 });

            this.dualGridMembershipControlText.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(gridColumnDescriptorName1);
            this.dualGridMembershipControlText.GridMembers.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptorName1);
            dualGridMembershipControlText.GridMembers.ShowCheckBoxesForEachRecord = false;

            dualGridMembershipControlText.GridMembers.AllowDragAndDropFromAnyCell = false;

            if (!dualGridMembershipControlText.GridMembers.Grid.TableModel.CellModels.ContainsKey("TabUserControl"))
                dualGridMembershipControlText.GridMembers.Grid.TableModel.CellModels.Add("TabUserControl", new YourSiteExplorer.Controls.TabGridCellModel(dualGridMembershipControlText.GridMembers.Grid.TableModel, multiple, ClearEvaluateOnCell, CellChangingEvaluateOnCell));

            if (!dualGridMembershipControlText.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains("Priority"))
            {
                dualGridMembershipControlText.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add("Priority");
            }
        }
        /// <summary>
        /// The editor calls this method when the value cell is cleared, and it resets the queue
        /// reference to Guid.Empty. The record must be a PromptMember whose Value is a PromptQueue;
        /// otherwise the as casts yield null and the assignment throws NullReferenceException.
        /// Unlike CellChangingEvaluateOnCell, it does not raise a property change.
        /// </summary>
        public void ClearEvaluateOnCell(object record)
        {
            PromptMember promptMember = record as PromptMember;

            (promptMember.Value as PromptQueue).QueueRefID = System.Guid.Empty;
        }
        /// <summary>
        /// The editor calls this method when an entity is picked from one of the three tabs. It
        /// stores that entity's ID (a queue, queue group or call variable) as QueueRefID. It has
        /// the same PromptMember and PromptQueue precondition as ClearEvaluateOnCell, and
        /// selectedEntity must not be null.
        /// </summary>
        public void CellChangingEvaluateOnCell(object record, IEntity selectedEntity)
        {
            PromptMember promptMember = record as PromptMember;
            (promptMember.Value as PromptQueue).QueueRefID = selectedEntity.ID;
            // Raising the change is what makes bound views and change tracking notice the new
            // reference. The assignment alone is made on a nested object, not on the member.
            promptMember.FirePropertyChange();
        }

        /// <summary>
        /// Builds playable recordings from the rows selected in the current tab's member grid. Only
        /// File and System prompt members produce a recording, and any other prompt type is
        /// skipped. Returns an empty list when no known tab is selected or nothing is selected.
        /// </summary>
        private List<PromptRecording> GetSelectedGridMemberRecordings()
        {
            GroupingFilteredList list = null;
            List<PromptRecording> recordingList = new List<PromptRecording>();
            list = GetSelectedGridMember();

            if (list != null)
            {
                // The grid's PlayButtonChecked flag is cleared before its selection is read.
                list.PlayButtonChecked = false;
                List<object> pcRecordCollection = list.GetAllSelectedItems();
                foreach (Object pmRecord in pcRecordCollection)
                {

                    if (pmRecord is PromptMember)
                    {


                        if (((PromptMember)pmRecord).PromptType == Elderix.Routing.Workflow.Common.Prompt.PromptTypes.File || ((PromptMember)pmRecord).PromptType == Elderix.Routing.Workflow.Common.Prompt.PromptTypes.System)
                        {

                            PromptRecording recording = PromptRecording.New();
                            // The file path is worked out from the language chosen in cmbLanguage
                            // plus the member's name, prompt type and site. SelectedValue is
                            // unboxed to jaltaRen.Lookup.Languages, so the combo box must hold a
                            // value of that enum.
                            recording.Filename = PromptRecording.GetFullPath((jaltaRen.Lookup.Languages)cmbLanguage.SelectedValue, ((PromptMember)(pmRecord as PromptMember)).Name, (pmRecord as PromptMember).PromptType, ((PromptMember)(pmRecord as PromptMember)).SiteRefId);
                            recording.Language = (jaltaRen.Lookup.Languages)cmbLanguage.SelectedValue;
                            recording.PromptType = (pmRecord as PromptMember).PromptType;
                            recording.Name = ((PromptMember)(pmRecord as PromptMember)).Name;
                            recordingList.Add(recording);

                        }



                    }
                }
            }
            return recordingList;
        }
        /// <summary>
        /// Returns the member grid that belongs to the visible tab. If the selected tab is not one
        /// of the five prompt tabs, it returns null, and callers must check for that.
        /// </summary>
        private GroupingFilteredList GetSelectedGridMember()
        {
            GroupingFilteredList groupingFilteredList = null;
            if (tabControlPrompt.SelectedTab == this.tabPageCustomPrompt)
            {
                groupingFilteredList = dualGridMembershipControlCustomPrompt.GridMembers;
            }
            else if (tabControlPrompt.SelectedTab == this.tabPageSystemPrompt)
            {
                groupingFilteredList = dualGridMembershipControlSystemPrompt.GridMembers;
            }
            else if (tabControlPrompt.SelectedTab == this.tabPageQueueStats)
            {
                groupingFilteredList = dualGridMembershipControlQueuestats.GridMembers;
            }
            else if (tabControlPrompt.SelectedTab == this.tabPageVariablePrompt)
            {
                groupingFilteredList = dualGridMembershipControlVariablePrompt.GridMembers;
            }
            else if (tabControlPrompt.SelectedTab == this.tabPageText)
            {
                groupingFilteredList = dualGridMembershipControlText.GridMembers;
            }
            return groupingFilteredList;
        }

        /// <summary>
        /// Reads the non-member grid, which lists recordings not yet added, rather than the member
        /// grid. Only the custom and system tabs are handled, so on any other tab the result is an
        /// empty list. Selected items that are not PromptRecording objects are dropped.
        /// </summary>
        private List<PromptRecording> GetSelectedRecordings()
        {
            GroupingFilteredList list = null;
            List<PromptRecording> recordingList = new List<PromptRecording>();
            if (tabControlPrompt.SelectedTab == this.tabPageCustomPrompt)
            {
                list = dualGridMembershipControlCustomPrompt.GridNonMembers;
            }
            else if (tabControlPrompt.SelectedTab == this.tabPageSystemPrompt)
            {
                list = dualGridMembershipControlSystemPrompt.GridNonMembers;
            }

            if (list != null)
            {
                // As in GetSelectedGridMemberRecordings, PlayButtonChecked is cleared before the
                // selected items are collected.
                list.PlayButtonChecked = false;
                List<object> pcRecordCollection = list.GetAllSelectedItems();
                foreach (Object pmRecord in pcRecordCollection)
                {
                    if (pmRecord is PromptRecording)
                    {
                        recordingList.Add(pmRecord as PromptRecording);
                    }
                }
            }
            return recordingList;
        }

        /// <summary>
        /// Ends the update that BeginUpdateDualMembershipGrid started on all ten grids, the member
        /// and non-member side of each of the five controls. Each grid is then reinitialized and
        /// refreshed, so rows changed while it was suspended are drawn again.
        /// </summary>
        private void EndUpdateDualMembershipGrid()
        {
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.EndUpdate(true);
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.Reinitialize();
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.Refresh();

            dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.EndUpdate(true);
            dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.Reinitialize();
            dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.Refresh();

            dualGridMembershipControlCustomPrompt.GridMembers.Grid.EndUpdate(true);
            dualGridMembershipControlCustomPrompt.GridMembers.Grid.Reinitialize();
            dualGridMembershipControlCustomPrompt.GridMembers.Grid.Refresh();

            dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.EndUpdate(true);
            dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.Reinitialize();
            dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.Refresh();

            dualGridMembershipControlQueuestats.GridMembers.Grid.EndUpdate(true);
            dualGridMembershipControlQueuestats.GridMembers.Grid.Reinitialize();
            dualGridMembershipControlQueuestats.GridMembers.Grid.Refresh();

            dualGridMembershipControlQueuestats.GridNonMembers.Grid.EndUpdate(true);
            dualGridMembershipControlQueuestats.GridNonMembers.Grid.Reinitialize();
            dualGridMembershipControlQueuestats.GridNonMembers.Grid.Refresh();

            dualGridMembershipControlVariablePrompt.GridMembers.Grid.EndUpdate(true);
            dualGridMembershipControlVariablePrompt.GridMembers.Grid.Reinitialize();
            dualGridMembershipControlVariablePrompt.GridMembers.Grid.Refresh();

            dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.EndUpdate(true);
            dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.Reinitialize();
            dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.Refresh();

            dualGridMembershipControlText.GridMembers.Grid.EndUpdate(true);
            dualGridMembershipControlText.GridMembers.Grid.Reinitialize();
            dualGridMembershipControlText.GridMembers.Grid.Refresh();

            dualGridMembershipControlText.GridNonMembers.Grid.EndUpdate(true);
            dualGridMembershipControlText.GridNonMembers.Grid.Reinitialize();
            dualGridMembershipControlText.GridNonMembers.Grid.Refresh();
        }

        /// <summary>
        /// Suspends updating on the same ten grids that EndUpdateDualMembershipGrid resumes. If a
        /// grid is begun here but never ended, it can stay stuck in update mode.
        /// </summary>
        private void BeginUpdateDualMembershipGrid()
        {
            dualGridMembershipControlSystemPrompt.GridMembers.Grid.BeginUpdate();
            dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.BeginUpdate();

            dualGridMembershipControlCustomPrompt.GridMembers.Grid.BeginUpdate();
            dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.BeginUpdate();

            dualGridMembershipControlQueuestats.GridMembers.Grid.BeginUpdate();
            dualGridMembershipControlQueuestats.GridNonMembers.Grid.BeginUpdate();

            dualGridMembershipControlVariablePrompt.GridMembers.Grid.BeginUpdate();
            dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.BeginUpdate();

            dualGridMembershipControlText.GridMembers.Grid.BeginUpdate();
            dualGridMembershipControlText.GridNonMembers.Grid.BeginUpdate();
        }

        /// <summary>
        /// The add-options panel hides itself on both Leave and LostFocus, so whichever of the two
        /// events fires first closes it.
        /// </summary>
        private void pnlAddOptions_Leave(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        private void pnlAddOptions_LostFocus(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        /// <summary>
        /// The text add-options panel follows the same rule as the add-options panel: either Leave
        /// or LostFocus hides it.
        /// </summary>
        private void pnlAddTextOptions_Leave(object sender, EventArgs e)
        {
            pnlAddTextOptions.Visible = false;
        }

        private void pnlAddTextOptions_LostFocus(object sender, EventArgs e)
        {
            pnlAddTextOptions.Visible = false;
        }

        /// <summary>
        /// Rebinds the custom tab's non-member grid to mPromptCustomRecordingCollection, keeping
        /// only File recordings in the language now selected in cmbLanguage. The available custom
        /// recordings therefore match that language, and the cast has the same enum requirement as
        /// elsewhere.
        /// </summary>
        private void RefreshLanguageSpecificCustomCollection()
        {
            
            dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.DataSource = mPromptCustomRecordingCollection.FilterOnLanguageAndType((jaltaRen.Lookup.Languages)cmbLanguage.SelectedValue, PromptTypes.File);
        }
    }
}
